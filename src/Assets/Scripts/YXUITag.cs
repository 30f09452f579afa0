/*
 * Tags a UI GameObject with an editable flag, true by default.
 */
using UnityEngine;

public class YXUITag:MonoBehaviour
{
    public bool editable = true;//是否可修改
}
