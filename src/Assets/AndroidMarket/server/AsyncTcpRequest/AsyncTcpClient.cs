/*
 * Sends requests to the game server over TCP on one background thread, so callers never block.
 * SendRequest queues a request code, a FlatBuffers builder and an optional response target, then
 * signals the worker. The worker sends each queued request in order through the base client and,
 * if there is a target, fills it from Receive. It then returns the builder to a static pool that
 * take draws from. AsyncTcpRequest wraps this with helper objects that build and send each request
 * type, and Disconnect stops the worker once the queue is empty.
 */
using System;
using System.Net.Sockets;
using System.Threading;

namespace RacingClient {
public struct CarInfo {
    /// <summary>
    /// 车辆id
    /// </summary>
    public int vehicle_ID;
    /// <summary>
    /// 车牌号
    /// </summary>
    public int license;
    /// <summary>
    /// 车牌文字
    /// </summary>
    public String license_text;

    public int score;
    
    /// <summary>
    /// 颜色
    /// </summary>
    public int color;
    /// <summary>
    /// 轮毂
    /// </summary>
    public int hub;
    /// <summary>
    /// 尾灯型号
    /// </summary>
    public int tail;
    /// <summary>
    /// 改装情况  
    /// 如 0 5 3 0 0 
    /// suspension=0
    /// brake=5
    /// driver=3
    /// engine=0
    /// nitro=0
    /// </summary>
    public int[] upgrade;
 
    /// <summary>
    /// The upgrade array is stored by reference, so later changes to the caller's array show
    /// through in this CarInfo.
    /// </summary>
    public CarInfo(int id, int license, String license_text, int score,
        int color, int hub, int tail, int[] upgrade) {
        this.vehicle_ID = id;
        this.license = license;
        this.license_text = license_text;
        this.score = score;
        this.color = color;
        this.hub = hub;
        this.tail = tail;
        this.upgrade = upgrade;
    }
}

public class AsyncTcpClient : ClientBase {
    /// <summary>
    /// A default Request, with all fields null, is what Disconnect queues to wake the worker; the
    /// worker sends nothing for it.
    /// </summary>
    struct Request {
        public FlatBuffers.FlatBufferBuilder builder;
        public BasicClient response;
        public byte code;

        public Request(FlatBuffers.FlatBufferBuilder fbb, BasicClient r, byte c) {
            builder = fbb;
            response = r;
            code = c;
        }
    }

    private System.Collections.Generic.Queue<Request> requests;
    private Thread networkThread;
    /// <summary>
    /// Set wakes the worker after an enqueue; the worker also locks on this object around each send
    /// and receive.
    /// </summary>
    private AutoResetEvent semaphore = new AutoResetEvent(false);
    /// <summary>
    /// MaxValue while idle and Now while a request is in progress. threadAlive treats a request
    /// that has run over 15 seconds as a dead thread, and enableThread then starts a replacement.
    /// </summary>
    private DateTime lastRequestTime;
    /// <summary>
    /// Cleared by Disconnect; the worker exits only when this is false and the queue is empty.
    /// </summary>
    private Boolean mActive = true;

    public AsyncTcpClient() { 
        requests = new System.Collections.Generic.Queue<Request>(4); 
        mActive = true;
    }
    /// <summary>
    /// Static, so every client shares one pool of builders; all access goes through lock on the
    /// list itself.
    /// </summary>
    public static System.Collections.Generic.List<FlatBuffers.FlatBufferBuilder> kBuilderPool =
         new System.Collections.Generic.List<FlatBuffers.FlatBufferBuilder>(4);

    public void SendRequest(BasicClient client, byte code, FlatBuffers.FlatBufferBuilder builder) {
		// A request is dropped only when both are null. A null builder with a client is still
		// queued, but the worker sends nothing for it and never fills that client.
		if(builder == null && client == null){
			return;
		}
        // The enqueue, the signal and the thread check all happen under the queue lock, so a
        // request cannot be queued while another caller is swapping the thread.
        lock (requests) {
            requests.Enqueue(new Request(builder, client, code));
            semaphore.Set();
            enableThread();
        }
    }

    private void enableThread() {
        if (!threadAlive()) {
            lastRequestTime = DateTime.MaxValue;
            // Replacing networkThread makes an older worker's loop condition false, so that worker
            // quits after its current pass. IsBackground keeps the thread from holding the process
            // open.
            networkThread = new Thread(DoRequest) { IsBackground = true };
            networkThread.Start();
        }
    }

    private Boolean threadAlive() {
        if (networkThread == null) {
            return false;
        }
        if (networkThread.ThreadState == System.Threading.ThreadState.Stopped) {
            return false;
        }
        if (networkThread.ThreadState == System.Threading.ThreadState.Aborted) {
            return false;
        }
        // Example: a request picked up 20 seconds ago gives 20 > 15, so false. While idle the
        // value is MaxValue, so the difference is negative and the thread counts as alive.
        TimeSpan time = DateTime.Now.Subtract(lastRequestTime);
        if (time.TotalSeconds > 15) {
            return false;
        }
        return true;
    }

    public void Disconnect() {
        mActive = false;
        lock (requests) {
            // The empty request wakes the worker even when nothing else is queued, so it can see
            // mActive is false and shut down.
            requests.Enqueue(new Request());
            semaphore.Set();
        }
    }

    private void DoRequest() {
        // The loop runs only while this thread is still the registered worker; enableThread or the
        // exit path below ends it.
        while (networkThread == Thread.CurrentThread) {
            if (requests.Count <= 0) semaphore.WaitOne();
            Request r;
            lock (requests) {
                if (requests.Count <= 0) {
                    // The count was checked outside the lock, so it is checked again here; on an
                    // empty queue any leftover signal is cleared and the loop waits again.
                    semaphore.Reset();
                    continue;
                }
                r = requests.Dequeue();
            }
            lastRequestTime = DateTime.Now;
            lock (semaphore) {
                if(r.builder != null){
                    // The builder goes back to the pool right after sending, so callers must not
                    // touch it after SendRequest; take may hand it to another caller.
                    Boolean ret = Send(r.code, r.builder.DataBuffer);
                    put(r.builder);
                    if (r.response != null) {
                        if (ret) {
                            // A response is read only after a successful send; on failure the
                            // target gets null, which lets it finish instead of waiting.
                            r.response.fillResponse(Receive());
                        } else {
                            r.response.fillResponse(null);
                        }
                    }
                    if (!ret) {
                        base.Disconnect();
                    }
                }
            }
            // The shutdown check runs only after the queue has drained, so requests queued before
            // Disconnect are still sent.
            if (requests.Count <= 0) {
                if (!mActive) {
                    base.Disconnect();
                    networkThread = null;
					break;
                }
            }
            // Marks the worker idle again, so a long wait for the next request does not trip the
            // 15 second check in threadAlive.
            lastRequestTime = DateTime.MaxValue;
        }
    }

    /// <summary>
    /// Pops the most recently returned builder, or makes a new one with 2048 bytes when the pool is
    /// empty. Clear resets it either way, so no data left from an earlier request can leak into the
    /// new one.
    /// </summary>
    public FlatBuffers.FlatBufferBuilder take()
    {
        FlatBuffers.FlatBufferBuilder builder = null;
        lock (kBuilderPool)
        {
            if (kBuilderPool.Count>0)
            {
                builder = kBuilderPool[kBuilderPool.Count - 1];
                kBuilderPool.RemoveAt(kBuilderPool.Count - 1);
            }
        }
        if (builder == null)
        {
            builder = new FlatBuffers.FlatBufferBuilder(2048);
        }
        builder.Clear();
        return builder;
    }

    private void put(FlatBuffers.FlatBufferBuilder fbb)
    {
        lock (kBuilderPool) kBuilderPool.Add(fbb);
    }
}

/// <summary>
/// Each call builds a helper that creates and sends its own request through this client. Most calls
/// return the helper so the caller can read the result once the worker fills it.
/// </summary>
public class AsyncTcpRequest : AsyncTcpClient {
    public AsyncTcpRequest() { }
    public RegisterHelper signUp(String name) {
        // A null name returns null and sends nothing.
        if (name == null) {
            return null;
        }
        RegisterHelper helper = new RegisterHelper();
        helper.sendRequest(this, name);
        return helper;
    }

    public void updateUser(UserInfo info) {
        UserHelper helper = new UserHelper(info);
        helper.sendRequest(this, info.Uuid);
    }

    public RaceHelper fetchScore(String uuid) {
        RaceHelper helper = new RaceHelper(true);
        helper.sendRequest(this, uuid);
        return helper;
    }

    public RaceHelper getMatch(String uuid) {
        RaceHelper helper = new RaceHelper(false);
        helper.sendRequest(this, uuid);
        return helper;
    }

    public RaceHelper refreshMatch(RaceHelper helper, String uuid) {
        // A true result from refresh means no new request is sent and the same helper comes back
        // unchanged.
        if (!helper.refresh(false)) {
            helper.sendRequest(this, uuid);
        }
        return helper;
    }
    public RaceHelper beatMatch(RaceHelper helper, com.doodle.request.Race competitor, String uuid) {
        // The beaten competitor is removed and the win flag set only while more than one
        // competitor remains; the list is then refreshed either way.
        if (helper.Competitors != null) {
            if (helper.Competitors.Count > 1) {
                helper.Competitors.Remove(competitor);
                helper.setWinFlag(true);
            }
        }
        return refreshMatch(helper, uuid);
    }

    public RankHelper getRank(String uuid) {
        // This overload always asks for the range 0 to 100.
        RankHelper helper = new RankHelper(this, 0, 100);
        helper.sendRequest(this, uuid);
        return helper;
    }

    public RankHelper getRank(String uuid, int start, int stop) {
        RankHelper helper = new RankHelper(this, start, stop);
        helper.sendRequest(this, uuid);
        return helper;
    }

    public RewardHelper getReward(String uuid) {
        RewardHelper helper = new RewardHelper(this, uuid);
        helper.sendRequest(this, uuid);
        return helper;
    }

    public void clearUserRewards(RewardHelper helper) {
        // No response target is passed, so the worker sends this request but never reads a reply
        // for it.
        SendRequest(null, (byte)RequestCode.CLEAR_USER_REWARDS, helper.GetClearRewardsBuilder());
    }

    public void updateCar(String uuid, CarInfo car) {
        CarHelper helper = new CarHelper(car);
        helper.sendRequest(this, uuid);
    }

    public void purchase(String uuid, String orderId, int dollar)
    {
        PurchaseHelper helper = new PurchaseHelper(orderId, dollar);
        helper.sendRequest(this, uuid);
    }


}
}
