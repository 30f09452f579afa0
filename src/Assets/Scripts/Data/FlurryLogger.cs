/*
 * Sends analytics events through FlurryAgent. Each public method names one event and passes its
 * fields to Log as alternating key and value arguments. Log packs these into a string dictionary.
 * Event names and keys are fixed strings written in each method, so a renamed string creates a
 * different event.
 */
using System.Collections.Generic;
using Flurry;

/// <summary>
/// 统计事件
/// </summary>
public class FlurryLogger : Singleton<FlurryLogger>
{
    private void Log(string eventName, params object[] keyValues)
    {
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        // Reads the arguments two at a time, so with an odd count the last key is dropped:
        // ("Reason", r, "Gold") keeps only Reason.
        for (int i = 0; i + 1 < keyValues.Length; i += 2)
        {
            // A non-string key throws on the cast, a null value throws on ToString, and a repeated
            // key keeps the later value.
            parameters[(string)keyValues[i]] = keyValues[i + 1].ToString();
        }
        // An event with no arguments still sends an empty parameter dictionary.
        FlurryAgent.LogEvent(eventName, parameters);
    }

    /// <summary>
    /// Numbers such as gold amounts reach the dictionary as their ToString text, because every
    /// parameter value is a string.
    /// </summary>
    public void Golds_Consume(string reason, int gold) { Log("Golds_Consume", "Reason", reason, "Gold", gold); }
    /// <summary>
    /// The First_ variants send the same fields under a separate event name; when to call them
    /// instead of the plain ones is left to the caller.
    /// </summary>
    public void First_Golds_Consume(string reason, int gold) { Log("First_Golds_Consume", "Reason", reason, "Gold", gold); }
    public void Golds_Open(string reason) { Log("Golds_Open", "Reason", reason); }
    public void Golds_Purchased(string reason, string price) { Log("Golds_Purchased", "Reason", reason, "Price", price); }
    public void First_Golds_Purchased(string reason, string price) { Log("First_Golds_Purchased", "Reason", reason, "Price", price); }
    public void Golds_Out(string reason, int gold) { Log("Golds_Out", "Reason", reason, "Gold", gold); }
    public void Cash_Consume(string reason, int cash) { Log("Cash_Consume", "Reason", reason, "Cash", cash); }
    public void Cash_Open(string reason) { Log("Cash_Open", "Reason", reason); }
    public void Cash_Purchased(string reason, string price) { Log("Cash_Purchased", "Reason", reason, "Price", price); }
    public void First_Cash_Purchased(string reason, string price) { Log("First_Cash_Purchased", "Reason", reason, "Price", price); }
    public void Cash_Out(string reason, int cash) { Log("Cash_Out", "Reason", reason, "Cash", cash); }
    public void DailyBonus_Open(int day) { Log("DailyBonus_Open", "Day", day); }
    public void LimitedOffer_Open(int hours) { Log("LimitedOffer_Open", "Hours", hours); }
    /// <summary>
    /// The mode ID is sent under the key Mode, the same key used by the vehicle, assistant and
    /// underground events.
    /// </summary>
    public void OneTimeOffer_Purchase(int gold, int modeId) { Log("OneTimeOffer_Purchase", "Gold", gold, "Mode", modeId); }
    public void Mode_Pressed(string mode) { Log("Mode_Pressed", "Mode", mode); }
    public void Tutorial_Start(string step) { Log("Tutorial_Start", "Step", step); }
    public void Tutorial_Complete(string step) { Log("Tutorial_Complete", "Step", step); }
    public void Vehicle_Consume(string vehicleId, int modeId, string currency) { Log("Vehicle_Consume", "Vehicle", vehicleId, "Mode", modeId, "Currency", currency); }
    public void Vehicle_Customize(string vehicleId, int modeId, string part) { Log("Vehicle_Customize", "Vehicle", vehicleId, "Mode", modeId, "Part", part); }
    public void Vehicle_Upgrade(string vehicleId, int modeId, string part) { Log("Vehicle_Upgrade", "Vehicle", vehicleId, "Mode", modeId, "Part", part); }
    public void Mechanic_Use(string vehicleId, int damage) { Log("Mechanic_Use", "Vehicle", vehicleId, "Damage", damage); }
    public void Assistant_Use(int modeId, string type) { Log("Assistant_Use", "Mode", modeId, "Type", type); }
    public void Underground_Ticket(int modeId, string vehicleId) { Log("Underground_Ticket", "Mode", modeId, "Vehicle", vehicleId); }
    public void Underground_Opponent(string type) { Log("Underground_Opponent", "Type", type); }
    public void Underground_Power_Consume(int raceNum) { Log("Underground_Power_Consume", "Race", raceNum); }
    public void Underground_Refresh_Consume(int raceNum) { Log("Underground_Refresh_Consume", "Race", raceNum); }
}
