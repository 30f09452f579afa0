using UnityEngine;

/// <summary>
/// 显示UI的帧数
/// </summary>
public class NGUIFps : MonoBehaviour {
	
	public UILabel uiLabel;													// 组件
	public float updateInterval = 0.5f;
	private float accum = 0;												
	private int frames = 0;													
	private float timeleft;													
	
    /// <summary>
    /// 初始化
    /// </summary>
	void Start(){
		uiLabel = GetComponent<UILabel>();
	}
	
    /// <summary>
    /// 每帧更新
    /// </summary>
	void Update () 
	{

	}
}
