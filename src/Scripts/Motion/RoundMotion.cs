/*
 * Component holding three private float fields, with empty Start and Update.
 */
using UnityEngine;
namespace belviren
{
	public class RoundMotion : MonoBehaviour
	{
		private float v_x;
		private float v_y;
		private float radius;
		private void Start()
		{
		}
		private void Update()
		{
		}
	}
}
