/*
 * Unity test component that signs up a user on Start and then polls the returned helper each
 * frame. Once sign-up completes, it passes the new uuid to the user-update, rank, car-update and
 * reward requests, all on the same AsyncTcpRequest.
 */
using UnityEngine;
using RacingClient;

public class RequestTest:MonoBehaviour{

    AsyncTcpRequest request;
    int counter;
    RegisterHelper register;

    void Start()
    {
        request = new AsyncTcpRequest();
        register = request.signUp("battle2");
    }

    void Update()
    {
        if (register != null && register.hasComplete)
        {
            onUserRegistered(register.getUuid());
            // Clearing the helper makes onUserRegistered run only once, even though Update keeps
            // polling every frame.
            register = null;
        }
    }

    //For register new user test
    void onUserRegistered(string uuid)
    {
        testUpdate(uuid);
        testRank(uuid);

        //Update car info
        testUpdateCar(uuid);
        //request award
        testReward(uuid);
    }

    // Updata Test
    void testUpdate(string uuid)
    {
        UserInfo up = new UserInfo(uuid);
        up.Name = "kun1";
        up.Level = 2;
        up.RespectPoint = 23;
        up.Cash = 8;
        up.Gold = 16;
        request.updateUser(up);
    }

    /// <summary>
    /// This is not called from the sign-up flow, so it runs only if invoked from elsewhere.
    /// </summary>
    public void testPayment()
    {
        request.purchase("Unity Runner","Really?",499);
    }

	//get rank by uuid
	public void testRank(string uuid)
	{
		RankHelper rank = request.getRank(uuid);
	}
	
	private void myRank(int rank,int total)
	{
        // Integer division truncates: rank 3 of 40 gives 300 / 40 = 7, and a total of 0 throws.
        int percent = rank*100/total;
	}

	private void rankList(string name,int level,int score)
	{
	}
	
	//update car
	public void testUpdateCar(string uuid)
	{
		// Every field is set by hand before the car is sent with the uuid.
		CarInfo car;
		car = new CarInfo();
		car.vehicle_ID = 10;
		car.score = 100;
		car.license = 1;
		car.license_text = "License_01";
		car.color = 1;
		car.hub = 1;
		car.tail = 1;
		
		request.updateCar(uuid,car);
	}
	
	//get award
    public void testReward(string uuid)
    {
        RewardHelper reward = request.getReward(uuid);
    }

    private void onMyReward(int award,int type,int reason)
    {
    }
}
