/*
 * Shows a live readout of the player car's physics values during a race. Init resolves one object
 * per value under the Mask node, and each object's Content label later receives the physics member
 * of the same name. Show subscribes updateUI to the UI manager's update event and Hide removes it,
 * so the readout refreshes only while the panel is shown, and each Show needs exactly one matching
 * Hide. Clicks slide the mask in and out, or reset daily-mode progress.
 */
using UnityEngine;
using Mono.Data.Sqlite;

namespace belviren
{
    public class UIDebugInfo : UIBase<UIDebugInfo>
    {
        private GameObject A;
        private GameObject Amin;
        private GameObject C;
        private GameObject CurrentGear;
        private GameObject f;
        private GameObject F;
        private GameObject GearMax;
        private GameObject K;
        private GameObject k1;
        private GameObject k4;
        private GameObject M;
        private GameObject P;
        private GameObject R;
        private GameObject Rmax;
        private GameObject Rmin;
        private GameObject S;
        private GameObject V;
        private GameObject VG;
        private GameObject ChangeTime;

        /// <summary>
        /// Parent of all the readout objects; it also holds the TweenAnchor that the toggle button
        /// plays.
        /// </summary>
        private GameObject mask;

        public UIDebugInfo()
        {

        }

        override public void Init(GameObject panel)
        {
            base.Init(panel);

            mask = uiPanel.transform.Find("Mask").gameObject;
            A = uiPanel.transform.Find("Mask/A").gameObject;
            Amin = uiPanel.transform.Find("Mask/Amin").gameObject;
            C = uiPanel.transform.Find("Mask/C").gameObject;
            CurrentGear = uiPanel.transform.Find("Mask/CurrentGear").gameObject;
            f = uiPanel.transform.Find("Mask/f").gameObject;
            F = uiPanel.transform.Find("Mask/F").gameObject;
            GearMax = uiPanel.transform.Find("Mask/GearMax").gameObject;
            K = uiPanel.transform.Find("Mask/K").gameObject;
            k1 = uiPanel.transform.Find("Mask/k1").gameObject;
            k4 = uiPanel.transform.Find("Mask/k4").gameObject;
            M = uiPanel.transform.Find("Mask/M").gameObject;
            P = uiPanel.transform.Find("Mask/P").gameObject;
            R = uiPanel.transform.Find("Mask/R").gameObject;
            Rmax = uiPanel.transform.Find("Mask/Rmax").gameObject;
            Rmin = uiPanel.transform.Find("Mask/Rmin").gameObject;
            S = uiPanel.transform.Find("Mask/S").gameObject;
            V = uiPanel.transform.Find("Mask/V").gameObject;
            VG = uiPanel.transform.Find("Mask/VG").gameObject;
            ChangeTime = uiPanel.transform.Find("Mask/ChangeTime").gameObject;


            // Only devices graded High get Show called here; on other grades Init leaves the
            // readout unsubscribed.
            if (GameManager.Instance.androidSysLevel == AndroidSysLevel.High)
            {
                Show();
            }
        }

        public override void HandleAction(NGUIClick uiEvent)
        {
            // Base handling runs first; the name checks below add to it.
            base.HandleAction(uiEvent);

            if (uiEvent.gameObject.name == "ToogleShowBtn")
            {
                // The tween's current direction records which way it last played. Forward is
                // reversed and any other direction plays forward, so each click flips the mask
                // between its two anchor positions.
                UITweener tween = mask.GetComponent<TweenAnchor>();

                if (tween.direction == AnimationOrTween.Direction.Forward)
                {
                    tween.PlayReverse();
                }
                else
                {
                    tween.PlayForward();
                }
            }

            if (uiEvent.gameObject.name == "DailyReset")
            {
                // Debug shortcut: it updates the daily-mode win progress and sets the daily target
                // cooldown to 0.
                DataManager.Instance.dataPlayerInfo.UpdateWinDailyModeProcess();

                DataManager.Instance.dataPlayerInfo.UpdateDailyTargetCDTime(0);
            }
        }

        public override void Show()
        {
            base.Show();
            // Each += adds another handler, so calling Show twice without a Hide in between makes
            // updateUI run twice per update.
            SingletonObject<UIManager>.Instance.k_onUiUpdate += updateUI;
        }

        public override void Hide()
        {
            base.Hide();
            // Removes the handler that Show added, so a hidden panel stops reading CarManager
            // every update.
            SingletonObject<UIManager>.Instance.k_onUiUpdate -= updateUI;
        }


        void updateUI()
        {
            // Does nothing outside the City and Desert scenes. It also returns early while
            // CarManager or its car mover is missing.
            if (GameManager.Instance.m_currentScene == GameScene.CityScene || GameManager.Instance.m_currentScene == GameScene.DesertScene)
            {
                if (CarManager.Instance == null)
                {
                    return;
                }

                if (CarManager.Instance.GetCarMove == null)
                {
                    return;
                }

                // Values refresh only in the Running state; in any other state the labels keep the
                // last numbers shown. Each assignment calls getPhysics() again and formats the
                // value with ToString().
                if (CarManager.Instance.GetCarMove.RacingState == RacingState.Running)
                {
                    A.transform.Find("Content").GetComponent<UILabel>().text = CarManager.Instance.GetCarMove.m_Car.getPhysics().A.ToString();
                    Amin.transform.Find("Content").GetComponent<UILabel>().text = CarManager.Instance.GetCarMove.m_Car.getPhysics().Amin.ToString();
                    C.transform.Find("Content").GetComponent<UILabel>().text = CarManager.Instance.GetCarMove.m_Car.getPhysics().C.ToString();
                    CurrentGear.transform.Find("Content").GetComponent<UILabel>().text = CarManager.Instance.GetCarMove.m_Car.getPhysics().getCurrentGear().ToString();
                    f.transform.Find("Content").GetComponent<UILabel>().text = CarManager.Instance.GetCarMove.m_Car.getPhysics().f.ToString();
                    F.transform.Find("Content").GetComponent<UILabel>().text = CarManager.Instance.GetCarMove.m_Car.getPhysics().F.ToString();
                    GearMax.transform.Find("Content").GetComponent<UILabel>().text = CarManager.Instance.GetCarMove.m_Car.getPhysics().GMax.ToString();
                    K.transform.Find("Content").GetComponent<UILabel>().text = CarManager.Instance.GetCarMove.m_Car.getPhysics().K.ToString();
                    k1.transform.Find("Content").GetComponent<UILabel>().text = CarManager.Instance.GetCarMove.m_Car.getPhysics().K1.ToString();
                    k4.transform.Find("Content").GetComponent<UILabel>().text = CarManager.Instance.GetCarMove.m_Car.getPhysics().K4.ToString();
                    M.transform.Find("Content").GetComponent<UILabel>().text = CarManager.Instance.GetCarMove.m_Car.getPhysics().M.ToString();
                    P.transform.Find("Content").GetComponent<UILabel>().text = CarManager.Instance.GetCarMove.m_Car.getPhysics().P.ToString();
                    R.transform.Find("Content").GetComponent<UILabel>().text = CarManager.Instance.GetCarMove.m_Car.getPhysics().R.ToString();
                    Rmax.transform.Find("Content").GetComponent<UILabel>().text = CarManager.Instance.GetCarMove.m_Car.getPhysics().Rmax.ToString();
                    Rmin.transform.Find("Content").GetComponent<UILabel>().text = CarManager.Instance.GetCarMove.m_Car.getPhysics().Rmin.ToString();
                    S.transform.Find("Content").GetComponent<UILabel>().text = CarManager.Instance.GetCarMove.m_Car.getPhysics().S.ToString();
                    V.transform.Find("Content").GetComponent<UILabel>().text = CarManager.Instance.GetCarMove.m_Car.getPhysics().V.ToString();
                    VG.transform.Find("Content").GetComponent<UILabel>().text = CarManager.Instance.GetCarMove.m_Car.getPhysics().VG.ToString();
                    ChangeTime.transform.Find("Content").GetComponent<UILabel>().text = CarManager.Instance.GetCarMove.m_Car.getPhysics().ChangeGTime.ToString();
                }
            }
        }

    }
}
