/*
 * Keeps the game's link to the racing server: it signs a new player up once, stores the returned
 * uuid in PlayerPrefs, and pushes player and car data. Coroutines poll the helper objects returned
 * by AsyncTcpRequest each frame until they stop connecting, then act on their status. Every
 * coroutine that needs the uuid waits for playerUuid to be non-empty first, so sign-up can finish
 * later. Matching keeps a timer that is shared by the first request and any refreshes. Two helpers
 * turn the matched opponent's numeric car codes back into the local shape strings and a race time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RacingClient;
using belviren;

public class ServerManager : SingletonObject<ServerManager>
{
	/// <summary>
	/// Seconds a match request may keep connecting before the network error prompt is shown.
	/// </summary>
	private float waitTime = 8;
	public bool isUesNet = true;
	public AsyncTcpRequest request;
	public string playerUuid;

	public com.doodle.request.Race matcherRace;
	private RewardHelper rewardHelp;
	/// <summary>
	/// Frame time summed since ResetConnectTime. RefreshMatch does not reset it, so the limit
	/// covers the first match request and its refreshes together.
	/// </summary>
	private float waitTimeToConnectNet = 0;
	/// <summary>
	/// Set true by ResetConnectTime and cleared at timeout. Clearing it ends the polling loops even
	/// while the helper is still connecting.
	/// </summary>
	private bool isConnectTest;

	void Start()
	{
		SignUpToNet();
	}

	//Init connection With Net 
	public void SignUpToNet()
	{
		// A new request object is created on each call; every later server call goes through this
		// one.
		request = new AsyncTcpRequest();
		playerUuid = PlayerPrefs.GetString("uuid");
	
	    // An empty stored uuid means this device has never signed up. Sign-up fills the uuid and
	    // the waiting coroutines continue from there.
	    if(playerUuid == string.Empty)
		{ 
			StartCoroutine(SignUp());
		}
		else
		{
			// Rewards are fetched only when this value is exactly 3.
			if(LocalDataManager.Instance.IsFinishUndergroundModeGuid == 3)
			    StartCoroutine(UpdateReward());
		}
	}

	public void ClearRewards()
	{
		// Passes the helper from the most recent UpdateReward; before that coroutine has run, the
		// field is still null.
		request.clearUserRewards(rewardHelp);
	}

	public IEnumerator UpdateReward()
	{
		while(playerUuid == string.Empty)
		{ 
			yield return null;
		}
		// Waits one second after the uuid is known before asking for rewards.
		yield return new WaitForSeconds(1);
		 rewardHelp = request.getReward(playerUuid);

		while(rewardHelp.isConnecting)
			yield return null;

		if(rewardHelp.Status == BasicClient.RequestStats.Complete) //There's reward/update user
		{
            com.doodle.request.Reward reward = rewardHelp.Reward;
			// Reason chooses the currency. Reason 2 pays Award as cash and Reason 1 pays it as
			// gold; any other reason pays neither.
			int cash  = reward.Reason == 2 ? reward.Award : 0;
            int gold = reward.Reason == 1 ? reward.Award : 0; 
            // The rank tips are shown only on the main page; elsewhere a completed reward shows
            // nothing.
            if(SingletonObject<GameManager>.Instance.m_currentScene == GameScene.MainPage)
            {
                Singleton<UIPrompt>.Instance.ShowRankTips(cash,gold,rewardHelp.Rank,rewardHelp.Season,DataManager.Instance.dataPlayerInfo.m_Score);
            }
		}
		else if(rewardHelp.Status == BasicClient.RequestStats.NoResult)
		{
            // With no reward, only the rank panels that are open on the main page are refreshed.
            if (SingletonObject<GameManager>.Instance.m_currentScene == GameScene.MainPage)
            {
                if (Singleton<UIUnderground>.Instance.active)
                {
                    Singleton<UIUnderground>.Instance.RefreshRankInfo();
                }
                if (Singleton<UIRank>.Instance.active)
                {
                    Singleton<UIRank>.Instance.RefreshRanks();
                }
            }	
		}

					
	}

    RaceHelper raceMatchHelper;
    public RaceHelper RaceMatchHelper
    {
        get { return raceMatchHelper; }
        set { raceMatchHelper = value; }
    }

    void ResetConnectTime()
    {
        waitTimeToConnectNet = 0;
        isConnectTest = true;
    }

    public void ConnectToMatchPlayer()    
    {
        //刷新匹配对象
        StartCoroutine(MatchPlayer());
    }
 
    IEnumerator MatchPlayer()
    {
        while(playerUuid == string.Empty)
        { 
            yield return null;
        }
        // Cleared first so the property reads null until the new request exists.
        raceMatchHelper = null;
        ResetConnectTime();

		raceMatchHelper = request.getMatch(playerUuid);
        // Polls once per frame. With waitTime 8, about 8 seconds of frames show the error once and
        // end the loop.
        while (isConnectTest && raceMatchHelper.isConnecting)
        {
            waitTimeToConnectNet += Time.deltaTime;
            if (waitTimeToConnectNet >= waitTime)
            {
                Singleton<UIPrompt>.Instance.ShowConnectNetError();
                isConnectTest = false;
            }
            yield return null;
        }

        if (raceMatchHelper.hasComplete)
        {
            // A match that finishes only after the timeout is not reported as a success, because
            // the error was already shown.
            if (waitTimeToConnectNet < waitTime)
                Singleton<UIMode>.Instance.MatcherPlayerSuccess();
            yield break;
        }
        else if (raceMatchHelper.Status == BasicClient.RequestStats.NoResult)
        {
            // No result yet: a refresh request is sent, reusing the current helper and the running
            // timer.
            StartCoroutine(RefreshMatch());
        }
    }

    IEnumerator RefreshMatch()
    {
        while (playerUuid == string.Empty)
        {
            yield return null;
        }

        // Sends the previous helper back so the server can refresh that same match.
        raceMatchHelper = request.refreshMatch(raceMatchHelper,playerUuid);

        while (isConnectTest && raceMatchHelper.isConnecting)
        {
            waitTimeToConnectNet += Time.deltaTime;
            if (waitTimeToConnectNet >= waitTime)
            {
                Singleton<UIPrompt>.Instance.ShowConnectNetError();
                isConnectTest = false;
            }
			yield return null;
        }

        if (raceMatchHelper.hasComplete)
        {
            if (waitTimeToConnectNet < waitTime)
                Singleton<UIMode>.Instance.MatcherPlayerSuccess();
            yield break;
        }
        else if (raceMatchHelper.Status == BasicClient.RequestStats.NoResult)
        {
            // Refreshes chain one coroutine after another until a request completes or returns a
            // status other than NoResult.
            StartCoroutine(RefreshMatch());
        }
    }

    RegisterHelper register;
    /// <summary>
    /// When user play the game for first time, create his identity. 
    /// </summary>
	/// 
    /// <returns></returns>
    IEnumerator SignUp()
    {
        register = request.signUp(DataManager.Instance.dataPlayerInfo.m_Player_name);
        while(register.isConnecting)
            yield return null;
        if (register.hasComplete)
        {
            // The uuid is set before the info push, because UserInfo is built from it. Setting it
            // also releases any coroutine waiting for a non-empty uuid.
            playerUuid = register.getUuid();
            // Saved so later calls to SignUpToNet skip sign-up.
            PlayerPrefs.SetString("uuid",playerUuid);

            UpdatePlayerInfoToServer();
        }
    }

    public void UpdateCarInfoToServer()
    {
        int carId = 0;
        string carID_String = DataManager.Instance.dataPlayerInfo.m_Car_ID;
        // Car number from the last two characters of the car id, for example Vehicle_07 gives 7.
        carId = int.Parse(carID_String.Substring(carID_String.Length - 2, 2));

        DataVehicleOne dataVehicleInfo = DataManager.Instance.dataVehicle.getOneVehicle(carID_String);
        DataCarInfoOne dataCarInfoOne = DataManager.Instance.dataCarInfo.getOneCar(carID_String);


        string license_text = dataCarInfoOne.m_carShapeData.m_License_text;

        int license = 0;
        string licenseString = dataCarInfoOne.m_carShapeData.m_License;
        // Only the last digit is read, and 0 stands for 10. For example, License_10 ends in '0'
        // and gives 10, while License_03 gives 3. Hub and tail use the same rule below.
        string tempLicenseString = licenseString.Substring(licenseString.Length - 1, 1);
        if (int.Parse(tempLicenseString) == 0)
            license = 10;
        else
            license = int.Parse(tempLicenseString);


        int color = 0;
        string tempColor = dataCarInfoOne.m_carShapeData.m_Color_main;
        // Colour codes map to 1 to 10, matching the reverse table in GetMatchPlayerCarShapeData.
        // An unknown code stays 0.
        if (tempColor == "WH") color = 1;
        if (tempColor == "YE") color = 2;
        if (tempColor == "RD") color = 3;
        if (tempColor == "BU") color = 4;
        if (tempColor == "GY") color = 5;
        if (tempColor == "VT") color = 6;
        if (tempColor == "BK") color = 7;
        if (tempColor == "GN") color = 8;
        if (tempColor == "PB") color = 9;
        if (tempColor == "PK") color = 10;

        int hub = 0;
        string hubString = dataCarInfoOne.m_carShapeData.m_Hub;
        string tempHub = hubString.Substring(hubString.Length - 1, 1);
        if (int.Parse(tempHub) == 0)
            hub = 10;
        else
            hub = int.Parse(tempHub);


        int tail = 0;
        string tailString = dataCarInfoOne.m_carShapeData.m_Tail;
        string temptail = tailString.Substring(tailString.Length - 1, 1);
        if (int.Parse(temptail) == 0)
            tail = 10;
        else
            tail = int.Parse(temptail);

        int[] carImproveArray = new int[5];
        // Purchased parts are reordered into five flags: m_PartBuy entries 4, 2, 1, 3, 5 go to
        // slots 0 to 4. Entry 0 is not read.
        carImproveArray[0] = dataCarInfoOne.m_PartBuy[4] > 0 ? 1 : 0;
        carImproveArray[1] = dataCarInfoOne.m_PartBuy[2] > 0 ? 1 : 0;
        carImproveArray[2] = dataCarInfoOne.m_PartBuy[1] > 0 ? 1 : 0;
        carImproveArray[3] = dataCarInfoOne.m_PartBuy[3] > 0 ? 1 : 0;
        carImproveArray[4] = dataCarInfoOne.m_PartBuy[5] > 0 ? 1 : 0;

        int score = 0;
        score = DataManager.Instance.dataVehicle.GetVehicleScoreByLevelUpdate(carID_String);
        if (score < 200)
		{
		}
		
        request.updateCar(playerUuid, new CarInfo(carId, license, license_text, score, color, hub, tail, carImproveArray));
    }

    public void UpdatePlayerNameToServer()
    {
        // Only the name is set on this UserInfo before it is sent.
        UserInfo userInfo = new UserInfo(playerUuid);
        userInfo.Name = DataManager.Instance.dataPlayerInfo.m_Player_name;

        request.updateUser(userInfo);
    }

    public void UpdatePlayerInfoToServer()
    {
        DataPlayerInfo dataPlayer = DataManager.Instance.dataPlayerInfo;
        // Called before reading m_Score so the score sent is the freshly computed one.
        dataPlayer.UpdateScore();

        UserInfo user = new UserInfo(playerUuid);

        user.Name          = dataPlayer.m_Player_name;   // Player name
        user.Level         = dataPlayer.m_Player_level;  // Player level
        user.RespectPoint  = dataPlayer.m_Score;         // R5 Score
        user.Cash          = dataPlayer.m_Player_cash;   // R5 cash
        user.Gold          = dataPlayer.m_Player_gold;   // R5 gold

        request.updateUser(user);

        // Every full player update is followed by a car update.
        UpdateCarInfoToServer();
    }

    void Update()
    {
        // Pressing C clears the stored uuid, so the next call to SignUpToNet signs up again.
        if (Input.GetKeyDown(KeyCode.C))
            PlayerPrefs.SetString("uuid",string.Empty);
    }

    // Get speed when R5 match other player
	public float GetMatchPlayerRacingTime()
	{
        // Reads matcherRace, which must be assigned before this is called.
        int Score = matcherRace.Car.Score;
		float normalRacingTime = 0;

        // The time mirrors around 15.95 at score 200. Score 288 gives 15.95 minus sqrt(88/22) =
        // 13.95, score 112 gives 17.95, and 200 gives 15.95.
        if (Score >= 200)
        {
            normalRacingTime = -Mathf.Sqrt((Score - 200) / 22f) + 15.95f;
        }
        else
        {
            normalRacingTime = Mathf.Sqrt((200 - Score) / 22f) + 15.95f;
        }

		return normalRacingTime;
	}

     // Create fake car for R5 match other player
    public CarShapeData GetMatchPlayerCarShapeData()
    {
        // Each code from 1 to 10 maps to its padded name. Any other code keeps this default, and
        // the same holds for colour, hub and tail below.
        string license = "License_01";
        if (matcherRace.Car.License == 1)
            license = "License_01"; if (matcherRace.Car.License == 2)
            license = "License_02"; if (matcherRace.Car.License == 3)
            license = "License_03"; if (matcherRace.Car.License == 4)
            license = "License_04"; if (matcherRace.Car.License == 5)
            license = "License_05"; if (matcherRace.Car.License == 6)
            license = "License_06"; if (matcherRace.Car.License == 7)
            license = "License_07"; if (matcherRace.Car.License == 8)
            license = "License_08"; if (matcherRace.Car.License == 9)
            license = "License_09"; if (matcherRace.Car.License == 10)
            license = "License_10";

        string color = "WH";
        if (matcherRace.Car.Paint.Color == 1)
            color = "WH"; if (matcherRace.Car.Paint.Color == 2)
            color = "YE"; if (matcherRace.Car.Paint.Color == 3)
            color = "RD"; if (matcherRace.Car.Paint.Color == 4)
            color = "BU"; if (matcherRace.Car.Paint.Color == 5)
            color = "GY"; if (matcherRace.Car.Paint.Color == 6)
            color = "VT"; if (matcherRace.Car.Paint.Color == 7)
            color = "BK"; if (matcherRace.Car.Paint.Color == 8)
            color = "GN"; if (matcherRace.Car.Paint.Color == 9)
            color = "PB"; if (matcherRace.Car.Paint.Color == 10)
            color = "PK";

        string hub = "Hub_01";
        if (matcherRace.Car.Paint.Hub == 1)
            hub = "Hub_01"; if (matcherRace.Car.Paint.Hub == 2)
            hub = "Hub_02"; if (matcherRace.Car.Paint.Hub == 3)
            hub = "Hub_03"; if (matcherRace.Car.Paint.Hub == 4)
            hub = "Hub_04"; if (matcherRace.Car.Paint.Hub == 5)
            hub = "Hub_05"; if (matcherRace.Car.Paint.Hub == 6)
            hub = "Hub_06"; if (matcherRace.Car.Paint.Hub == 7)
            hub = "Hub_07"; if (matcherRace.Car.Paint.Hub == 8)
            hub = "Hub_08"; if (matcherRace.Car.Paint.Hub == 9)
            hub = "Hub_09"; if (matcherRace.Car.Paint.Hub == 10)
            hub = "Hub_10";

        string tail = "Tail_01";
        if (matcherRace.Car.Paint.Tail == 1)
            tail = "Tail_01"; if (matcherRace.Car.Paint.Tail == 2)
            tail = "Tail_02"; if (matcherRace.Car.Paint.Tail == 3)
            tail = "Tail_03"; if (matcherRace.Car.Paint.Tail == 4)
            tail = "Tail_04"; if (matcherRace.Car.Paint.Tail == 5)
            tail = "Tail_05"; if (matcherRace.Car.Paint.Tail == 6)
            tail = "Tail_06"; if (matcherRace.Car.Paint.Tail == 7)
            tail = "Tail_07"; if (matcherRace.Car.Paint.Tail == 8)
            tail = "Tail_08"; if (matcherRace.Car.Paint.Tail == 9)
            tail = "Tail_09"; if (matcherRace.Car.Paint.Tail == 10)
            tail = "Tail_10";

        string vehicleId = "Vehicle_01";
        // Ids 0 to 9 are zero-padded, so 7 becomes Vehicle_07 and 12 becomes Vehicle_12. A
        // negative id keeps Vehicle_01.
        if (matcherRace.Car.CarID < 10 && matcherRace.Car.CarID >= 0)
            vehicleId = "Vehicle_0" + matcherRace.Car.CarID.ToString();
        if (matcherRace.Car.CarID >= 10)
            vehicleId = "Vehicle_" + matcherRace.Car.CarID.ToString();


        // The order is colour, hub, tail, licence, licence text, as passed to CarShapeData.
        string[] carShape = new string[5] { color, hub, tail, license, matcherRace.Car.LicenseText };

        CarShapeData playerConfigData = new CarShapeData(carShape);
        playerConfigData.m_Vehicle_ID = vehicleId;
        return playerConfigData;
    }

    // Get car level
    public string GetCarLevel(int level)
    {
        string carLevel = string.Empty;
        switch (level)
        {
            // Levels 0 and 1 both map to D. Any level outside 0 to 6 returns an empty string.
            case 0:
            case 1: carLevel = "D"; break;
            case 2: carLevel = "C"; break;
            case 3: carLevel = "B"; break;
            case 4: carLevel = "A"; break;
            case 5: carLevel = "S"; break;
            case 6: carLevel = "L"; break;
            default:
                break;
        }

        return carLevel;
    }
    		
	void OnDestroy()
	{
		// Closes the connection when this object is destroyed, if a request was created.
		if(request != null)
			request.Disconnect();
	}
}
