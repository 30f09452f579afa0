/*
 * Drives the tutorial overlay: one panel holds a child object per tutorial step, and the step to
 * show comes from the player's saved course index. Init finds each step object, fills its speech
 * bubble from the dialog and character tables, maps the steps to indexes 1 to 21 in courseDic, and
 * leaves every step hidden. ShowCourse and the public methods that wrap it either advance that
 * index or reuse it. It then hides whatever step is showing, sets the mask and next button for the
 * new step, and shows it. HandleAction routes the next button and the rating buttons back into
 * these paths, while ShowDialog walks a separate list of dialog lines kept by the dialog data.
 * Several entry points set Time.timeScale to 0 to freeze play behind the step.
 */
using System.Collections.Generic;
using UnityEngine;
using DoodleServices;
using Mono.Data.Sqlite;

namespace belviren
{
    public class UICourse : UIBase<UICourse>
    {
        private GameObject afterStory1;
        private GameObject afterStory2;
        private GameObject afterStory3;

        private GameObject assistantCourse;

        private GameObject basic_2;
        private GameObject basic_3;
        private GameObject basic_4;
        private GameObject basic_5;
        private GameObject basic_6;
        private GameObject basic_7;
        private GameObject basic_8;
        private GameObject basic_9;
        private GameObject careerMode;
        private GameObject dailyMode;
        private GameObject lto;
        private GameObject nitroCourse;
        private GameObject race;
        private GameObject rate;
        private GameObject regularMode;
        private GameObject shop_1_course;
        private GameObject shop_2_course;
        private GameObject shop_3_course;
        private GameObject shop_4_course;
        private GameObject undergroundMode;
        private GameObject upgradeCourse;

        private GameObject nextBtn;
        private GameObject mask;
        private GameObject dialogLeft;
        private GameObject dialogRight;

        /// <summary>
        /// Assigned only when Init runs in the MainPage scene; in any other scene it stays null.
        /// </summary>
        private GameObject buycarTip;
        // 在协助引导的特殊引导中
        public bool isInAssistantGuid = false;

        /// <summary>
        /// Maps course index to step object. The keys must run from 1 to 21 with no gaps, because
        /// the loops walk 1..Count and index into the dictionary directly, so a missing key throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<int, GameObject> courseDic = new Dictionary<int, GameObject>();

        public UICourse()
        {
        }

        override public void Init(GameObject panel)
        {
            base.Init(panel);


            if (GameManager.Instance.m_currentScene == GameScene.MainPage)
            {
                buycarTip = uiPanel.transform.Find("Course_BuyCarTips").gameObject;
            }


            dialogLeft = uiPanel.transform.Find("CommonDialogLeft").gameObject;
            dialogRight = uiPanel.transform.Find("CommonDialogRight").gameObject;
            nextBtn = uiPanel.transform.Find("NextBtn").gameObject;
            mask = uiPanel.transform.Find("Mask").gameObject;

            afterStory1 = uiPanel.transform.Find("Course_AfterStory_1").gameObject;
            afterStory2 = uiPanel.transform.Find("Course_AfterStory_2").gameObject;
            afterStory3 = uiPanel.transform.Find("Course_AfterStory_3").gameObject;

            assistantCourse = uiPanel.transform.Find("Course_AssistantCourse").gameObject;
            // InitDialog fills each step's bubble text, portrait sprite and speaker name from a
            // dialog ID. Every object passed to it must have DialogContainer/Content,
            // IconContainer/Icon and IconContainer/Name children.
            InitDialog("dialog_18", assistantCourse);

            basic_2 = uiPanel.transform.Find("Course_Basic_2").gameObject;
            InitDialog("dialog_01", basic_2);

            basic_3 = uiPanel.transform.Find("Course_Basic_3").gameObject;
            InitDialog("dialog_02", basic_3);

            basic_4 = uiPanel.transform.Find("Course_Basic_4").gameObject;
            // Steps 4 to 6 take their text from the GameContext tutorial strings instead of the
            // dialog table, so their portrait and name stay as set in the panel.
            basic_4.transform.Find("DialogContainer/Content").GetComponent<UILabel>().text = Singleton<GameContext>.Instance.txt_tutorial_1;

            basic_5 = uiPanel.transform.Find("Course_Basic_5").gameObject;
            basic_5.transform.Find("DialogContainer/Content").GetComponent<UILabel>().text = Singleton<GameContext>.Instance.txt_tutorial_2;

            basic_6 = uiPanel.transform.Find("Course_Basic_6").gameObject;
            basic_6.transform.Find("DialogContainer/Content").GetComponent<UILabel>().text = Singleton<GameContext>.Instance.txt_tutorial_3;

            basic_7 = uiPanel.transform.Find("Course_Basic_7").gameObject;
            InitDialog("dialog_03", basic_7);

            basic_8 = uiPanel.transform.Find("Course_Basic_8").gameObject;
            InitDialog("dialog_04", basic_8);

            basic_9 = uiPanel.transform.Find("Course_Basic_9").gameObject;
            InitDialog("dialog_05", basic_9);

            careerMode = uiPanel.transform.Find("Course_CareerMode").gameObject;
            InitDialog("dialog_11", careerMode);

            dailyMode = uiPanel.transform.Find("Course_DailyMode").gameObject;
            InitDialog("dialog_16", dailyMode);

            lto = uiPanel.transform.Find("Course_LTO").gameObject;
            InitDialog("dialog_15", lto);

            nitroCourse = uiPanel.transform.Find("Course_NitroCourse").gameObject;
            InitDialog("dialog_14", nitroCourse);

            race = uiPanel.transform.Find("Course_Race").gameObject;
            InitDialog("dialog_10", race);

            // The rate step and shop step 1 get no InitDialog call, so their text stays as set in
            // the panel.
            rate = uiPanel.transform.Find("Course_Rate").gameObject;

            regularMode = uiPanel.transform.Find("Course_RegularMode").gameObject;
            InitDialog("dialog_12", regularMode);

            shop_1_course = uiPanel.transform.Find("Course_Shop_1_Course").gameObject;

            shop_2_course = uiPanel.transform.Find("Course_Shop_2_Course").gameObject;
            InitDialog("dialog_07", shop_2_course);

            shop_3_course = uiPanel.transform.Find("Course_Shop_3_Course").gameObject;
            InitDialog("dialog_08", shop_3_course);

            shop_4_course = uiPanel.transform.Find("Course_Shop_4_Course").gameObject;
            InitDialog("dialog_09", shop_4_course);

            undergroundMode = uiPanel.transform.Find("Course_UndergroundMode").gameObject;
            InitDialog("dialog_17", undergroundMode);

            upgradeCourse = uiPanel.transform.Find("Course_UpgradeCourse").gameObject;
            InitDialog("dialog_13", upgradeCourse);

            // Cleared first so that a second Init does not throw on duplicate keys from Add.
            courseDic.Clear();
            courseDic.Add(1, basic_2);
            courseDic.Add(2, basic_3);
            courseDic.Add(3, basic_4);
            courseDic.Add(4, basic_5);
            courseDic.Add(5, basic_6);
            courseDic.Add(6, basic_7);
            courseDic.Add(7, basic_8);
            courseDic.Add(8, basic_9);
            courseDic.Add(9, shop_1_course);
            courseDic.Add(10,shop_2_course);
            courseDic.Add(11,shop_3_course);
            courseDic.Add(12,shop_4_course);
            courseDic.Add(13,rate);
            courseDic.Add(14, race);
            courseDic.Add(15, careerMode);
            courseDic.Add(16, regularMode);
            courseDic.Add(17, upgradeCourse);
            courseDic.Add(18, nitroCourse);
            courseDic.Add(19, lto);
            courseDic.Add(20, dailyMode);
            courseDic.Add(21, undergroundMode);

            // Turning the whole tree on and then off leaves every descendant inactive. Re-enabling
            // only the root keeps the panel live while no step, mask, dialog or button shows.
            uiPanel.SetActiveRecursively(true);
            uiPanel.SetActiveRecursively(false);
            uiPanel.active = true;
            for (int i = 1; i <= courseDic.Count; i++)
            {
                if (courseDic[i].active == true)
                {
                    courseDic[i].SetActiveRecursively(false);
                }
            }

            // Index 8 is the step whose next button returns to the main page without advancing
            // (see HandleAction), so a panel built while the index is still 8 moves straight on to
            // the following course.
            if (DataManager.Instance.dataPlayerInfo.m_CourseIndex == 8)
            {
                ShowNextCourse();
            }
        }


        /// <summary>
        /// Toggles the whole panel together with the tip, so hiding the tip also hides any step
        /// showing on this panel.
        /// </summary>
        public void ShowBuyCarTip(bool value)
        {
            uiPanel.active = value;
            buycarTip.SetActiveRecursively(value);
        }

        public bool IsNtoRacingGuidShow
        {
            // Reads only the nitro step root's own active flag, not its children.
            get { return nitroCourse.active; }
        }

        public void IsShowUndergroundModeGuid(bool value)
        {
            undergroundMode.SetActiveRecursively(value);
        }

        public void IsShowDailyModeGuid(bool value)
        {
            dailyMode.SetActiveRecursively(value);
        }

        public void IsShowRegularModeGuid(bool value)
        {
            regularMode.SetActiveRecursively(value);
        }

        /// <summary>
        /// Sets isInAssistantGuid, which this class never resets. The assistant step is not in
        /// courseDic, so the hiding loop in ShowCourse leaves it showing.
        /// </summary>
        public void ShowAssistant()
        {
            isInAssistantGuid = true;
            uiPanel.active = true;
            assistantCourse.SetActiveRecursively(true);
        }

        /// <summary>
        /// Bypasses ShowCourse, so the mask, next button and course index are untouched. Only the
        /// lto root and its Sale branch are enabled, and when lto is already active nothing
        /// changes.
        /// </summary>
        public void ShowSale()
        {
            if (uiPanel.active == false)
            {
                uiPanel.active = true;
            }

            if (lto.active == false)
            {
                lto.active = true;
                lto.transform.Find("Sale").gameObject.SetActiveRecursively(true);
            }
        }

        /// <summary>
        /// Turns lto and all its children off, so a later ShowSale again enables only the root and
        /// Sale.
        /// </summary>
        public void HideSale()
        {
            if (lto.active == true)
            {
                lto.SetActiveRecursively(false);
            }
        }





        /// <summary>
        /// Shows one line of a dialog sequence in the left or right bubble. Both bubbles are hidden
        /// first, and the mask and next button are turned on so HandleAction can page on.
        /// m_Left_Right must be exactly "left" or "right"; any other value leaves both bubbles
        /// hidden. m_Character_ID serves both as the sprite name and as the key into characterDic.
        /// </summary>
        public void ShowDialog(DataDialogOne data)
        {
            dialogLeft.SetActiveRecursively(false);
            dialogRight.SetActiveRecursively(false);

            if (mask.active == false)
            {
                mask.active = true;
            }

            if (nextBtn.active == false)
            {
                nextBtn.SetActiveRecursively(true);
            }

            if (data.m_Left_Right == "left")
            {
                dialogLeft.SetActiveRecursively(true);
                dialogLeft.transform.Find("DialogContainer/Content").GetComponent<UILabel>().text = data.m_Content;
                dialogLeft.transform.Find("IconContainer/Icon").GetComponent<UISprite>().spriteName = data.m_Character_ID;
                dialogLeft.transform.Find("IconContainer/Name").GetComponent<UILabel>().text = DataManager.Instance.dataCharacter.characterDic[data.m_Character_ID].m_Name;

                // Replays the bubble's tween so each new line animates in, even when the same
                // bubble showed the previous line.
                GameDefine.RePlayTweenAnim(dialogLeft);
            }
            if (data.m_Left_Right == "right")
            {
                dialogRight.SetActiveRecursively(true);
                dialogRight.transform.Find("DialogContainer/Content").GetComponent<UILabel>().text = data.m_Content;
                dialogRight.transform.Find("IconContainer/Icon").GetComponent<UISprite>().spriteName = data.m_Character_ID;
                dialogRight.transform.Find("IconContainer/Name").GetComponent<UILabel>().text = DataManager.Instance.dataCharacter.characterDic[data.m_Character_ID].m_Name;

                GameDefine.RePlayTweenAnim(dialogRight);
            }

        }

        /// <summary>
        /// Hides only the gas icon inside step 4 (courseDic index 3) and leaves the rest of that
        /// step as it is.
        /// </summary>
        public void HideGasTipIcon()
        {
            basic_4.transform.Find("Course_Basic_4_Gas").gameObject.SetActiveRecursively(false);
        }

        /// <summary>
        /// Looks up the dialog entry by ID, then looks up the character by that entry's character
        /// ID. Both IDs must exist in dialogDic and characterDic.
        /// </summary>
        private void InitDialog(string dialogID, GameObject obj)
        {
            Transform trans = obj.transform;
            trans.Find("DialogContainer/Content").GetComponent<UILabel>().text = DataManager.Instance.dataDialog.dialogDic[dialogID].m_Content;

            string headName = DataManager.Instance.dataDialog.dialogDic[dialogID].m_Character_ID;

            trans.Find("IconContainer/Icon").GetComponent<UISprite>().spriteName = headName;

            trans.Find("IconContainer/Name").GetComponent<UILabel>().text = DataManager.Instance.dataCharacter.characterDic[headName].m_Name;
        }

        /// <summary>
        /// Sets only the text and portrait sprite on the given widgets; the speaker name is not
        /// touched.
        /// </summary>
        private void InitDialog(string dialogID, UILabel dialogLabel, UISprite headIcon)
        {
            dialogLabel.text = DataManager.Instance.dataDialog.dialogDic[dialogID].m_Content;
            headIcon.spriteName = DataManager.Instance.dataDialog.dialogDic[dialogID].m_Character_ID;
        }

        /// <summary>
        /// m_CourseIndex must be a key of courseDic (1 to 21). Only the step root's own flag is
        /// read.
        /// </summary>
        public bool IsCurrentCourseActive()
        {
            return courseDic[DataManager.Instance.dataPlayerInfo.m_CourseIndex].active;
        }

        /// <summary>
        /// CourseIndexAddOne runs before the lookup, so ShowCourse receives the advanced index
        /// rather than the current one.
        /// </summary>
        public void ShowNextCourse()
        {
            DataManager.Instance.dataPlayerInfo.CourseIndexAddOne();

            ShowCourse(DataManager.Instance.dataPlayerInfo.m_CourseIndex);
        }

        public void ShowNextCourseAndPauseGame()
        {
            // Same as ShowNextCourse but freezes game time first; nothing in this class sets
            // timeScale back.
            Time.timeScale = 0;

            DataManager.Instance.dataPlayerInfo.CourseIndexAddOne();

            ShowCourse(DataManager.Instance.dataPlayerInfo.m_CourseIndex);
        }

        public void ShowCourse()
        {
            ShowCourse(DataManager.Instance.dataPlayerInfo.m_CourseIndex);
        }

        /// <summary>
        /// Reshows the current step, then hides its Course_NitroCourse_N2O child. The object at the
        /// current index must have that child, otherwise Transform.Find returns null and
        /// .gameObject throws.
        /// </summary>
        public void ShowCareerModeCourseAfterUpgradeNitroCourse()
        {
            ShowCourse(DataManager.Instance.dataPlayerInfo.m_CourseIndex);

            Transform trans = courseDic[DataManager.Instance.dataPlayerInfo.m_CourseIndex].transform;

            trans.Find("Course_NitroCourse_N2O").gameObject.active = false;

        }

        /// <summary>
        /// Replaces the nitro step's dialog_14 text from Init with dialog_79. The step is shown
        /// outside ShowCourse, so the mask, next button and index stay untouched. Its
        /// Course_NitroCourse_3 child is hidden and game time is paused.
        /// </summary>
        public void ShowNitroCourse()
        {
            InitDialog("dialog_79", nitroCourse);

            nitroCourse.SetActiveRecursively(true);

            Transform trans = nitroCourse.transform;
            trans.Find("Course_NitroCourse_3").gameObject.active = false;

            Time.timeScale = 0;
        }

        public void HideUpgradePageCourse()
        {
            upgradeCourse.SetActiveRecursively(false);
        }

        /// <summary>
        /// Several upgrade-page entries show the same upgradeCourse object and differ only in which
        /// children they hide afterwards. This one hides Course_4 and CareerGuid but keeps the
        /// dialog bubble and portrait.
        /// </summary>
        public void ShowEnterUpgradePageCourse()
        {
            if (uiPanel.active == false)
            {
                uiPanel.active = true;
            }

            upgradeCourse.SetActiveRecursively(true);

            Transform trans = upgradeCourse.transform;
            trans.Find("Course_UpgradeCourse_Course_4").gameObject.SetActiveRecursively(false);
            trans.Find("CareerGuid").gameObject.SetActiveRecursively(false);
        }

        /// <summary>
        /// Hides Course_3, the dialog bubble, the portrait and CareerGuid. It matches
        /// ShowUpgradeNitroAfterUpdate except that it checks the panel flag before setting it.
        /// </summary>
        public void ShowUpgradeNitroByCashBtnCourse()
        {
            if (uiPanel.active == false)
            {
                uiPanel.active = true;
            }

            upgradeCourse.SetActiveRecursively(true);

            Transform trans = upgradeCourse.transform;
            trans.Find("Course_UpgradeCourse_Course_3").gameObject.SetActiveRecursively(false);
            trans.Find("DialogContainer").gameObject.SetActiveRecursively(false);
            trans.Find("IconContainer").gameObject.SetActiveRecursively(false);
            trans.Find("CareerGuid").gameObject.SetActiveRecursively(false);
        }

        public void ShowUpgradeNitroAfterUpdate()
        {
            uiPanel.active = true;
            upgradeCourse.SetActiveRecursively(true);
            Transform trans = upgradeCourse.transform;
            trans.Find("Course_UpgradeCourse_Course_3").gameObject.SetActiveRecursively(false);
            trans.Find("DialogContainer").gameObject.SetActiveRecursively(false);
            trans.Find("IconContainer").gameObject.SetActiveRecursively(false);
            trans.Find("CareerGuid").gameObject.SetActiveRecursively(false);
        }

        /// <summary>
        /// Keeps the panel on but turns the whole upgrade step and its children off.
        /// </summary>
        public void ShowCareerTipAfterUpdate()
        {
            uiPanel.active = true;
            upgradeCourse.SetActiveRecursively(false);
        }

        /// <summary>
        /// Logs the tutorial start with the index, hides any active step, sets the mask and next
        /// button for the index, then shows courseDic[index]. The index must be a key in courseDic
        /// or the final lookup throws.
        /// </summary>
        private void ShowCourse(int index)
        {
            Singleton<FlurryLogger>.Instance.Tutorial_Start(index.ToString());

            uiPanel.active = true;
            // Only steps in courseDic are hidden here; assistantCourse, the dialog bubbles and
            // buycarTip keep their state.
            for (int i = 1; i <= courseDic.Count; i++)
            {
                if (courseDic[i].active == true)
                {
                    courseDic[i].SetActiveRecursively(false);
                }
            }

            //不需要遮罩，不需要下一步按钮
            if (index == 3 || index == 4 || index == 5 || index == 12 || index == 14 || index == 15 || index == 16 || index == 17 ||
                index == 18 || index == 19 || index == 20 || index == 21 || index == 22)
            {
                if (mask.active == true)
                {
                    mask.active = false;
                }

                if (nextBtn.active == true)
                {
                    nextBtn.SetActiveRecursively(false);
                }
            }
            //需要遮罩，不需要下一步
            else if (index == 16 || index == 13)
            {
                // Reached only by index 13, the rate step, because 16 already matches the first
                // test. The rate step advances through its own buttons in HandleAction instead of
                // the next button.
                if (mask.active == false)
                {
                    mask.active = true;
                }

                nextBtn.SetActiveRecursively(false);
            }
            //需要遮罩，需要下一部需要下一步按钮
            else
            {
                // Indexes 1, 2 and 6 to 11 land here. For example, index 1 (Course_Basic_2) gets
                // the mask and a next button that HandleAction turns into ShowNextCourse.
                if (mask.active == false)
                {
                    mask.active = true;
                }

                if (nextBtn.active == false)
                {
                    nextBtn.SetActiveRecursively(true);
                }
            }

            // Turns on the step and all of its children, which undoes any child hidden earlier by
            // entries such as ShowCareerModeCourseAfterUpgradeNitroCourse.
            courseDic[index].SetActiveRecursively(true);
        }

        /// <summary>
        /// Handles clicks by object name. The checks are separate ifs, so Course_prompt_Rate_bt2
        /// calls the platform rate function and then also advances the course in the last block.
        /// </summary>
        public override void HandleAction(NGUIClick uiEvent)
        {
            if (uiEvent.gameObject.name == "Course_prompt_Rate_bt2")
            {
                DoodlePlatform.Rate("com.example.racing");
            }

            if (uiEvent.gameObject.name == "NextBtn")
            {
                // While a dialog bubble is up, the next button pages through the dialog list
                // instead of advancing the course. After the last line it hides the bubbles, mask
                // and button and leaves the course index as it was.
                if (dialogLeft.active || dialogRight.active)
                {
                    if (DataManager.Instance.dataDialog.IsEndDialogInList() == false)
                    {
                        DataDialogOne data = DataManager.Instance.dataDialog.GetDialogDataInList();
                        ShowDialog(data);
                    }
                    else
                    {
                        dialogLeft.SetActiveRecursively(false);
                        dialogRight.SetActiveRecursively(false);

                        mask.active = false;
                        nextBtn.SetActiveRecursively(false);
                    }
                }
                else
                {
                    // At index 8 the tutorial returns to the main page and saves the index without
                    // advancing it. Init checks for this same index and advances from there.
                    if (DataManager.Instance.dataPlayerInfo.m_CourseIndex == 8)
                    {
                        GameManager.Instance.ReturnMainPageScene();
                        DataManager.Instance.dataPlayerInfo.UpdateCourseIndex();
                        return;
                    }

                    ShowNextCourse();
                }
            }

            // Any of the three rate-prompt buttons moves past the rate step: the index is
            // advanced, saved with UpdateCourseIndex, and the new current step is shown.
            if (uiEvent.gameObject.name == "Course_prompt_Rate_bt2" || uiEvent.gameObject.name == "Course_prompt_Rate_bt1" ||
                uiEvent.gameObject.name == "Promp_1_prompt_Rate_close_bt")
            {
                DataManager.Instance.dataPlayerInfo.CourseIndexAddOne();
                DataManager.Instance.dataPlayerInfo.UpdateCourseIndex();
                ShowCourse();
            }
        }

        public override void Show()
        {
            base.Show();
        }

        public override void Hide()
        {
            base.Hide();
        }
    }
}
