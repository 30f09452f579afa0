using UnityEngine;

public class yXUITag:MonoBehaviour
{
    public bool editable = true;//是否可修改
}
