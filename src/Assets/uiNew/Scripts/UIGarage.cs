/*
 * Keeps the given root object as the panel and starts it hidden, children included.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace belviren
{
	public class UIGarage:UIBase<UIGarage>
	{
		public UIGarage()
		{
		}

		public override void Init(GameObject root)
		{
			this.uiPanel = root;
			this.uiPanel.SetActiveRecursively(false);
		}
	}
}
