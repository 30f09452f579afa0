/*
 * Owns the single database connection and every table-backed data object, all created lazily on
 * the first access to Instance. On first run, the database file is copied out of the application
 * package into persistent storage before the connection opens. The class also records gold and
 * cash purchase activity through the logger singleton, using flags kept in PlayerPrefs. The InWait
 * methods and ConsumeGold raise flags, the Success methods report every raised flag with a price
 * chosen by product id, and the ReSet methods lower them. First* keys make each first-time event
 * report only once, because none of these methods ever deletes them.
 */
using UnityEngine;
using System.IO;

namespace belviren
{
    public class DataManager
    {

        //各数据类型
        /// <summary>
        /// 车辆数据
        /// </summary>
        public DataVehicle dataVehicle;

        /// <summary>
        /// 职业数据
        /// </summary>
        public DataModeCareer dataModeCareer;

        /// <summary>
        /// 每日数据
        /// </summary>
        public DataModeDaily dataModeDaily;

        /// <summary>
        /// 每日奖励
        /// </summary>
        public DataModeDailyReward dataModeDailyReward;

        /// <summary>
        /// 正常模式数据
        /// </summary>
        public DataModeRegular dataModeRegular;

        public DataModeUnderground dataModeUnderground;

        /// <summary>
        /// 玩家车辆
        /// </summary>
        public DataCarInfo dataCarInfo;

        /// <summary>
        /// 个性化数据
        /// </summary>
        public DataCustomize dataCustomize;

        /// <summary>
        /// 玩家信息
        /// </summary>
        public DataPlayerInfo dataPlayerInfo;

        /// <summary>
        /// AI数据
        /// </summary>
        public DataUAI dataUAI;

        /// <summary>
        /// 升级数据
        /// </summary>
        public DataUpgrad dataUpgrad;
        /// <summary>
        /// 零件数据
        /// </summary>
        public PartManager partManager;

        public DataDamage dataDamage;
        
        public DataLevel dataLevel;

        public DataAchievement dataAchievement;

        public DataDialog dataDialog;

        public DataCharacter dataCharacter;

        public DataShop dataShop;

        public DataCoolDown dataCoolDown;

        /// <summary>
        /// Full path of the persistent copy of racing.db. It is set once in the constructor.
        /// </summary>
        private string filepath;
        
        /// <summary>
        /// The one connection handed to every data object in InitData. It is closed through
        /// dbClose.
        /// </summary>
        private DbAccess _db = null; 


        /// <summary>
        /// Private, so the only way to create the manager is the Instance getter.
        /// </summary>
        private DataManager()
        {
            // The database lives in persistentDataPath, which stays writable across runs, unlike
            // the copy bundled with the build.
            string path = Application.persistentDataPath+"/racing.db";
            // A missing file and a zero-length file are treated alike: both are replaced with the
            // bundled copy. An existing non-empty file is kept, so data saved in it survives
            // restarts.
            if (!File.Exists(path) || new FileInfo(path).Length == 0)
            {
				WWW w = new WWW("jar:file://" + Application.dataPath + "!/assets/racing.db");
				// Spins until the read completes and blocks the calling thread meanwhile. The
				// bytes must be on disk before DbAccess opens the file two lines below.
				while (!w.isDone)
				{}	
				// Creates the file, or overwrites the empty one, with whatever bytes the read
				// returned.
				File.WriteAllBytes(path,w.bytes);
            }
            filepath = path;
            // Opens the connection on the persistent copy, not the bundled one, so writes go to
            // storage the app owns.
            _db = new DbAccess("URI=file:" + filepath);
        }

        /// <summary>
        /// Read-only access to the shared connection, the same object every data class was
        /// constructed with.
        /// </summary>
        public DbAccess db
        {
            get
            {
                return _db;
            }
        }

        /// <summary>
        /// Each data object receives the shared connection. DataDialog shows the pattern of reading
        /// a whole table in the constructor, so first access to Instance runs those initial queries
        /// in this order. Because this runs after _instance is assigned, a constructor that reads
        /// DataManager.Instance gets this object, with only the fields created before it filled in.
        /// </summary>
        private void InitData()
        {
            dataVehicle = new DataVehicle(_db);
            dataModeCareer = new DataModeCareer(_db);
            dataModeDaily = new DataModeDaily(_db);
            dataModeDailyReward = new DataModeDailyReward(_db);
            dataModeRegular = new DataModeRegular(_db);
            dataModeUnderground = new DataModeUnderground(_db);
            dataCustomize = new DataCustomize(_db);
            dataPlayerInfo = new DataPlayerInfo(_db);
            dataUAI = new DataUAI(_db);
            dataUpgrad = new DataUpgrad(_db);

            partManager = new PartManager(_db);

            dataCarInfo = new DataCarInfo(_db);
            dataDamage = new DataDamage(_db);

            dataLevel = new DataLevel(_db);
            dataAchievement = new DataAchievement(_db);
            dataDialog = new DataDialog(_db);
            dataCharacter = new DataCharacter(_db);

            dataShop = new DataShop(_db);
            dataCoolDown = new DataCoolDown(_db);
        }

        /// <summary>
        /// Created on the first Instance access and kept for the life of the process.
        /// </summary>
        private static DataManager _instance = null;

        public static DataManager Instance
        {
            get
            {
                // The first access pays for opening the database and every table load. Later
                // accesses just return the stored object.
                if (_instance == null)
                {
                    // _instance is assigned before InitData runs. A data constructor that reaches
                    // back through Instance therefore gets this manager instead of starting a
                    // second construction.
                    _instance = new DataManager();
                    _instance.InitData();
                }
                return _instance;
            }
        }


        /// <summary>
        /// Closes the connection that every data object was built with. Contents already loaded
        /// into those objects stay in memory.
        /// </summary>
        public void dbClose()
        {
            db.CloseSqlConnection();
        }


        #region 金币处理
        /// <summary>
        /// 使用金币，正式调用金币来购物时候使用
        /// </summary>
        public void ConsumeGold(UseGoldReason type, int goldCount)
        {
            // Raises the PlayerPrefs flag for the reason, the same key SetGoldPurchaseStateInWait
            // uses, and logs the spend with goldCount. The flag stays 1 until
            // ReSetGoldPurchaseState, so a later SetGoldPurchaseStateSuccess reports this reason
            // too.
            switch(type)
            {
                case UseGoldReason.Assistant:
                    PlayerPrefs.SetInt("Assistant",1);
                    Singleton<FlurryLogger>.Instance.Golds_Consume("Assistant",goldCount);
                    break;
                // BuyCar only raises its flag; no consume event is logged for it here.
                case UseGoldReason.BuyCar:
                    PlayerPrefs.SetInt("BuyCar",1);
                    break;
                case UseGoldReason.Customize:
                    PlayerPrefs.SetInt("Customize",1);
                    Singleton<FlurryLogger>.Instance.Golds_Consume("Customize",goldCount);
                    break;
                case UseGoldReason.Mechanic:
                    PlayerPrefs.SetInt("Mechanic",1);
                    Singleton<FlurryLogger>.Instance.Golds_Consume("Mechanic",goldCount);
                    break;
                case UseGoldReason.MechanicCD:
                    PlayerPrefs.SetInt("MechanicCD",1);
                    Singleton<FlurryLogger>.Instance.Golds_Consume("MechanicCD",goldCount);
                    break;
                case UseGoldReason.OTO:
                    PlayerPrefs.SetInt("OTO",1);
                    Singleton<FlurryLogger>.Instance.Golds_Consume("OTO",goldCount);
                    break;
                case UseGoldReason.Refresh:
                    PlayerPrefs.SetInt("Refresh",1);
                    Singleton<FlurryLogger>.Instance.Golds_Consume("Refresh",goldCount);
                    break;
                case UseGoldReason.Underground:
                    PlayerPrefs.SetInt("Underground",1);
                    Singleton<FlurryLogger>.Instance.Golds_Consume("Underground",goldCount);
                    break;
                case UseGoldReason.UpgradeCD:
                    PlayerPrefs.SetInt("UpgradeCD",1);
                    Singleton<FlurryLogger>.Instance.Golds_Consume("UpgradeCD",goldCount);
                    break;
            }

            // The First* checks below do not depend on type. On the first call, every key not yet
            // present is set and logged under its own reason name with this call's goldCount. For
            // example, a first spend of 50 for Refresh logs ten first-consume events of 50. Later
            // calls find every key and log none.
            if(!PlayerPrefs.HasKey("FirstAssistantConsumeByGold"))
            {
                PlayerPrefs.SetInt("FirstAssistantConsumeByGold",1);
                Singleton<FlurryLogger>.Instance.First_Golds_Consume("Assistant",goldCount);
            }

            if(!PlayerPrefs.HasKey("FirstBuyCarConsumeByGold"))
            {
                PlayerPrefs.SetInt("FirstBuyCarConsumeByGold",1);
                Singleton<FlurryLogger>.Instance.First_Golds_Consume("BuyCar",goldCount);
            }

            if(!PlayerPrefs.HasKey("FirstCustomizeConsumeByGold"))
            {
                PlayerPrefs.SetInt("FirstCustomizeConsumeByGold",1);
                Singleton<FlurryLogger>.Instance.First_Golds_Consume("Customize",goldCount);
            }

            // LTO is reported here even though the switch above has no LTO case.
            if(!PlayerPrefs.HasKey("FirstLTOConsumeByGold"))
            {
                PlayerPrefs.SetInt("FirstLTOConsumeByGold",1);
                Singleton<FlurryLogger>.Instance.First_Golds_Consume("LTO",goldCount);
            }

            if(!PlayerPrefs.HasKey("FirstMechanicConsumeByGold"))
            {
                PlayerPrefs.SetInt("FirstMechanicConsumeByGold",1);
                Singleton<FlurryLogger>.Instance.First_Golds_Consume("Mechanic",goldCount);
            }

            if(!PlayerPrefs.HasKey("FirstMechanicCDConsumeByGold"))
            {
                PlayerPrefs.SetInt("FirstMechanicCDConsumeByGold",1);
                Singleton<FlurryLogger>.Instance.First_Golds_Consume("MechanicCD",goldCount);
            }

            if(!PlayerPrefs.HasKey("FirstOTOConsumeByGold"))
            {
                PlayerPrefs.SetInt("FirstOTOConsumeByGold",1);
                Singleton<FlurryLogger>.Instance.First_Golds_Consume("OTO",goldCount);
            }

            if(!PlayerPrefs.HasKey("FirstRefreshConsumeByGold"))
            {
                PlayerPrefs.SetInt("FirstRefreshConsumeByGold",1);
                Singleton<FlurryLogger>.Instance.First_Golds_Consume("Refresh",goldCount);
            }

            if(!PlayerPrefs.HasKey("FirstUndergroundConsumeByGold"))
            {
                PlayerPrefs.SetInt("FirstUndergroundConsumeByGold",1);
                Singleton<FlurryLogger>.Instance.First_Golds_Consume("Underground",goldCount);
            }

            if(!PlayerPrefs.HasKey("FirstUpgradeCDConsumeByGold"))
            {
                PlayerPrefs.SetInt("FirstUpgradeCDConsumeByGold",1);
                Singleton<FlurryLogger>.Instance.First_Golds_Consume("UpgradeCD",goldCount);
            }
        }

        private void FirstGoldConsume(int goldCount)
        {

        }

        /// <summary>
        /// 设置金币购买状态为等待购买，点击购买后执行
        /// </summary>
        public void SetGoldPurchaseStateInWait(UseGoldReason type)
        {
            // Marks the reason as waiting for a purchase and logs that the purchase was opened.
            // Other flags are left as they are, so several reasons can be marked at once.
            switch(type)
            {
                // Flags are stored as 1 rather than true because PlayerPrefs only holds ints,
                // floats and strings.
                case UseGoldReason.Assistant:
                    PlayerPrefs.SetInt("Assistant",1);
                    Singleton<FlurryLogger>.Instance.Golds_Open("Assistant");
                    break;
                case UseGoldReason.BuyCar:
                    PlayerPrefs.SetInt("BuyCar",1);
                    Singleton<FlurryLogger>.Instance.Golds_Open("BuyCar");
                    break;
                case UseGoldReason.Customize:
                    PlayerPrefs.SetInt("Customize",1);
                    Singleton<FlurryLogger>.Instance.Golds_Open("Customize");
                    break;
                case UseGoldReason.Mechanic:
                    PlayerPrefs.SetInt("Mechanic",1);
                    Singleton<FlurryLogger>.Instance.Golds_Open("Mechanic");
                    break;
                case UseGoldReason.MechanicCD:
                    PlayerPrefs.SetInt("MechanicCD",1);
                    Singleton<FlurryLogger>.Instance.Golds_Open("MechanicCD");
                    break;
                case UseGoldReason.OTO:
                    PlayerPrefs.SetInt("OTO",1);
                    Singleton<FlurryLogger>.Instance.Golds_Open("OTO");
                    break;
                case UseGoldReason.Refresh:
                    PlayerPrefs.SetInt("Refresh",1);
                    Singleton<FlurryLogger>.Instance.Golds_Open("Refresh");
                    break;
                case UseGoldReason.Underground:
                    PlayerPrefs.SetInt("Underground",1);
                    Singleton<FlurryLogger>.Instance.Golds_Open("Underground");
                    break;
                case UseGoldReason.UpgradeCD:
                    PlayerPrefs.SetInt("UpgradeCD",1);
                    Singleton<FlurryLogger>.Instance.Golds_Open("UpgradeCD");
                    break;

            }
        }
        /// <summary>
        /// 重置金币购买状态
        /// </summary>
        public void ReSetGoldPurchaseState()
        {
            // Lowers all ten gold flags, including LTO, which no case in the switches raises. The
            // First* keys are not touched, so first-time events stay one-off across resets and
            // restarts.
            PlayerPrefs.SetInt("Assistant",0);
            PlayerPrefs.SetInt("BuyCar",0);
            PlayerPrefs.SetInt("Customize",0);
            PlayerPrefs.SetInt("LTO",0);
            PlayerPrefs.SetInt("Mechanic",0);
            PlayerPrefs.SetInt("MechanicCD",0);
            PlayerPrefs.SetInt("OTO",0);
            PlayerPrefs.SetInt("Refresh",0);
            PlayerPrefs.SetInt("Underground",0);
            PlayerPrefs.SetInt("UpgradeCD",0);
        }
        /// <summary>
        /// 设置金币购买状态为成功购买，监听到成功购买时执行
        /// </summary>
        public void SetGoldPurchaseStateSuccess(int id)
        {
            // Stays empty for any id outside 6 to 12, and that empty string is what gets logged
            // below.
            string price = string.Empty;

            // Each id is checked with its own if, and at most one matches. For example, id 9 sets
            // "19.99", and ids 6 and 12 both set "1.99".
            if(id == 6)
            {
                price = "1.99";
            }

            if(id == 7)
            {
                price = "4.99";
            }

            if(id == 8)
            {
                price = "5.99";
            }

            if(id == 9)
            {
                price = "19.99";
            }

            if(id == 10)
            {
                price = "49.99";
            }

            if(id == 11)
            {
                price = "99.99";
            }

            if(id == 12)
            {
                price = "1.99";
            }

            // Reports a purchase for every flag that is currently 1, not just the most recent one.
            // If Assistant and Mechanic were both raised since the last reset, one call logs two
            // purchase events with the same price.
            if(PlayerPrefs.HasKey("Assistant") && PlayerPrefs.GetInt("Assistant") == 1)
            {
                Singleton<FlurryLogger>.Instance.Golds_Purchased("Assistant",price);
            }
            if(PlayerPrefs.HasKey("BuyCar") && PlayerPrefs.GetInt("BuyCar") == 1)
            {
                Singleton<FlurryLogger>.Instance.Golds_Purchased("BuyCar",price);
            }
            if(PlayerPrefs.HasKey("Customize") && PlayerPrefs.GetInt("Customize") == 1)
            {
                Singleton<FlurryLogger>.Instance.Golds_Purchased("Customize",price);
            }
            if(PlayerPrefs.HasKey("LTO") && PlayerPrefs.GetInt("LTO") == 1)
            {
                Singleton<FlurryLogger>.Instance.Golds_Purchased("LTO",price);
            }
            if(PlayerPrefs.HasKey("Mechanic") && PlayerPrefs.GetInt("Mechanic") == 1)
            {
                Singleton<FlurryLogger>.Instance.Golds_Purchased("Mechanic",price);
            }
            if(PlayerPrefs.HasKey("MechanicCD") && PlayerPrefs.GetInt("MechanicCD") == 1)
            {
                Singleton<FlurryLogger>.Instance.Golds_Purchased("MechanicCD",price);
            }
            if(PlayerPrefs.HasKey("OTO") && PlayerPrefs.GetInt("OTO") == 1)
            {
                Singleton<FlurryLogger>.Instance.Golds_Purchased("OTO",price);
            }
            if(PlayerPrefs.HasKey("Refresh") && PlayerPrefs.GetInt("Refresh") == 1)
            {
                Singleton<FlurryLogger>.Instance.Golds_Purchased("Refresh",price);
            }
            if(PlayerPrefs.HasKey("Underground") && PlayerPrefs.GetInt("Underground") == 1)
            {
                Singleton<FlurryLogger>.Instance.Golds_Purchased("Underground",price);
            }
            if(PlayerPrefs.HasKey("UpgradeCD") && PlayerPrefs.GetInt("UpgradeCD") == 1)
            {
                Singleton<FlurryLogger>.Instance.Golds_Purchased("UpgradeCD",price);
            }

            // These checks are independent of the flags above. The first successful gold purchase
            // sets every missing First*ByGold key and logs all ten reasons with that purchase's
            // price. Later calls log none of them.
            if(!PlayerPrefs.HasKey("FirstAssistantByGold"))
            {
                PlayerPrefs.SetInt("FirstAssistantByGold",1);
                Singleton<FlurryLogger>.Instance.First_Golds_Purchased("Assistant",price);
            }
            if(!PlayerPrefs.HasKey("FirstBuyCarByGold"))
            {
                PlayerPrefs.SetInt("FirstBuyCarByGold",1);
                Singleton<FlurryLogger>.Instance.First_Golds_Purchased("BuyCar",price);
            }
            if(!PlayerPrefs.HasKey("FirstCustomizeByGold"))
            {
                PlayerPrefs.SetInt("FirstCustomizeByGold",1);
                Singleton<FlurryLogger>.Instance.First_Golds_Purchased("Customize",price);
            }
            // LTO gets a first-purchase event here even though SetGoldPurchaseStateInWait has no
            // case that raises the LTO flag.
            if(!PlayerPrefs.HasKey("FirstLTOByGold"))
            {
                PlayerPrefs.SetInt("FirstLTOByGold",1);
                Singleton<FlurryLogger>.Instance.First_Golds_Purchased("LTO",price);
            }
            if(!PlayerPrefs.HasKey("FirstMechanicByGold"))
            {
                PlayerPrefs.SetInt("FirstMechanicByGold",1);
                Singleton<FlurryLogger>.Instance.First_Golds_Purchased("Mechanic",price);
            }
            if(!PlayerPrefs.HasKey("FirstMechanicCDByGold"))
            {
                PlayerPrefs.SetInt("FirstMechanicCDByGold",1);
                Singleton<FlurryLogger>.Instance.First_Golds_Purchased("MechanicCD",price);
            }
            if(!PlayerPrefs.HasKey("FirstOTOByGold"))
            {
                PlayerPrefs.SetInt("FirstOTOByGold",1);
                Singleton<FlurryLogger>.Instance.First_Golds_Purchased("OTO",price);
            }
            if(!PlayerPrefs.HasKey("FirstRefreshByGold"))
            {
                PlayerPrefs.SetInt("FirstRefreshByGold",1);
                Singleton<FlurryLogger>.Instance.First_Golds_Purchased("Refresh",price);
            }
            if(!PlayerPrefs.HasKey("FirstUndergroundByGold"))
            {
                PlayerPrefs.SetInt("FirstUndergroundByGold",1);
                Singleton<FlurryLogger>.Instance.First_Golds_Purchased("Underground",price);
            }
            if(!PlayerPrefs.HasKey("FirstUpgradeCDByGold"))
            {
                PlayerPrefs.SetInt("FirstUpgradeCDByGold",1);
                Singleton<FlurryLogger>.Instance.First_Golds_Purchased("UpgradeCD",price);
            }
        }
        #endregion

        #region 现金处理

        /// <summary>
        /// Cash counterpart of SetGoldPurchaseStateInWait. Keys carry a ByCash suffix, so cash
        /// flags never collide with the gold flags that ReSetGoldPurchaseState lowers.
        /// </summary>
        public void SetCashPurchaseStateInWait(PurchaseCashReason type)
        {
            switch(type)
            {
                case PurchaseCashReason.BuyCar:
                    PlayerPrefs.SetInt("BuyCarByCash",1);
                    Singleton<FlurryLogger>.Instance.Cash_Open("BuyCar");
                    break;
                case PurchaseCashReason.Customize:
                    PlayerPrefs.SetInt("CustomizeByCash",1);
                    Singleton<FlurryLogger>.Instance.Cash_Open("Customize");
                    break;
                case PurchaseCashReason.Mechanic:
                    PlayerPrefs.SetInt("MechanicByCash",1);
                    Singleton<FlurryLogger>.Instance.Cash_Open("Mechanic");
                    break;
                case PurchaseCashReason.UndergroundTicket:
                    PlayerPrefs.SetInt("UndergroundTicketByCash",1);
                    Singleton<FlurryLogger>.Instance.Cash_Open("UndergroundTicket");
                    break;
                case PurchaseCashReason.Upgrade:
                    PlayerPrefs.SetInt("UpgradeByCash",1);
                    Singleton<FlurryLogger>.Instance.Cash_Open("Upgrade");
                    break;

            }
        }
        /// <summary>
        /// 重置现金购买状态
        /// </summary>
        public void ReSetCashPurchaseState()
        {
            // Lowers the five cash flags. The First*ByCash keys stay set, so first-time cash
            // events are not repeated.
            PlayerPrefs.SetInt("BuyCarByCash",0);
            PlayerPrefs.SetInt("CustomizeByCash",0);
            PlayerPrefs.SetInt("MechanicByCash",0);
            PlayerPrefs.SetInt("UndergroundTicketByCash",0);
            PlayerPrefs.SetInt("UpgradeByCash",0);
        }
        /// <summary>
        /// 设置现金购买状态为成功购买，监听到成功购买时执行
        /// </summary>
        public void SetCashPurchaseStateSuccess(int id)
        {
            // Cash ids run from 0 to 5 and map to the same price strings that gold ids 6 to 11
            // use. For example, id 3 gives "19.99", and any other id leaves the price empty.
            string price = string.Empty;
            if(id == 0)
            {
                price = "1.99";
            }
            if(id == 1)
            {
                price = "4.99";
            }
            if(id == 2)
            {
                price = "5.99";
            }
            if(id == 3)
            {
                price = "19.99";
            }
            if(id == 4)
            {
                price = "49.99";
            }
            if(id == 5)
            {
                price = "99.99";
            }

            // As in the gold path, every raised cash flag is reported with the same price,
            // whichever reason was opened last.
            if(PlayerPrefs.HasKey("BuyCarByCash") && PlayerPrefs.GetInt("BuyCarByCash") == 1)
            {
                Singleton<FlurryLogger>.Instance.Cash_Purchased("BuyCar",price);
            }
            if(PlayerPrefs.HasKey("CustomizeByCash") && PlayerPrefs.GetInt("CustomizeByCash") == 1)
            {
                Singleton<FlurryLogger>.Instance.Cash_Purchased("Customize",price);
            }
            if(PlayerPrefs.HasKey("MechanicByCash") && PlayerPrefs.GetInt("MechanicByCash") == 1)
            {
                Singleton<FlurryLogger>.Instance.Cash_Purchased("Mechanic",price);
            }
            if(PlayerPrefs.HasKey("UndergroundTicketByCash") && PlayerPrefs.GetInt("UndergroundTicketByCash") == 1)
            {
                Singleton<FlurryLogger>.Instance.Cash_Purchased("UndergroundTicket",price);
            }
            if(PlayerPrefs.HasKey("UpgradeByCash") && PlayerPrefs.GetInt("UpgradeByCash") == 1)
            {
                Singleton<FlurryLogger>.Instance.Cash_Purchased("Upgrade",price);
            }

            // The first successful cash purchase sets and logs all five First*ByCash keys with its
            // price, whatever the reason was. Every later call skips them.
            if(!PlayerPrefs.HasKey("FirstBuyCarByCash"))
            {
                PlayerPrefs.SetInt("FirstBuyCarByCash",1);
                Singleton<FlurryLogger>.Instance.First_Cash_Purchased("BuyCar",price);
            }
            if(!PlayerPrefs.HasKey("FirstCustomizeByCash"))
            {
                PlayerPrefs.SetInt("FirstCustomizeByCash",1);
                Singleton<FlurryLogger>.Instance.First_Cash_Purchased("Customize",price);
            }
            if(!PlayerPrefs.HasKey("FirstMechanicByCash"))
            {
                PlayerPrefs.SetInt("FirstMechanicByCash",1);
                Singleton<FlurryLogger>.Instance.First_Cash_Purchased("Mechanic",price);
            }
            if(!PlayerPrefs.HasKey("FirstUndergroundTicketByCash"))
            {
                PlayerPrefs.SetInt("FirstUndergroundTicketByCash",1);
                Singleton<FlurryLogger>.Instance.First_Cash_Purchased("UndergroundTicket",price);
            }
            if(!PlayerPrefs.HasKey("FirstUpgradeByCash"))
            {
                PlayerPrefs.SetInt("FirstUpgradeByCash",1);
                Singleton<FlurryLogger>.Instance.First_Cash_Purchased("Upgrade",price);
            }
        }

        #endregion
    }
}
