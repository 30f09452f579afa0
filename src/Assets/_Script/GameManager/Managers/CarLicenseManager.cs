/*
 * At startup, loads the ten licence plate textures from Resources/License into a dictionary keyed
 * by texture name, for other code to look up by name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarLicenseManager : SingletonObject<CarLicenseManager> {

    /// <summary>
    /// 车牌字典 key=车牌名称 value=车牌贴图
    /// </summary>
    public Dictionary<string, Texture> licenseDic = new Dictionary<string, Texture>();

	// Use this for initialization
	void Start () {
        StartCoroutine(LoadLicense());
    }
	
    IEnumerator LoadLicense()
    {
        for (int i = 1; i <= 10; i++)
        {
            string licenseTxt = "License_0" + i.ToString();
            // "License_0" + 10 would give License_010, so the tenth name is set by hand.
            if (i == 10)
            {
                licenseTxt = "License_10";
            }
            licenseDic.Add(licenseTxt, Resources.Load("License/"+licenseTxt) as Texture);
        }
        // The coroutine yields only after all ten loads, so it does all its work in the first
        // frame.
        yield return null;
    }

}
