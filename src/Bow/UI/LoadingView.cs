/*
 * Loading screen view. Its Load override starts the login music and chooses between a local prefab
 * and a downloaded bundle before instantiating the prefab. SetUpdateLabel switches the screen
 * between three load states, and UpdateProgress moves the slider in the way that suits the current
 * state. Two coroutine Tasks run while the screen is up: one cycles dots on a label, and one loops
 * the slider animation during Loading. Release stops both tasks and unloads the asset bundle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Bow.Data;
using Bow.Util;
using Bow.UI.Interface;
using UnityEngine;
using System.IO;
using Bow.Audio;
using Bow.LuaToCS;
using LuaFramework;

namespace Bow.UI
{
    // 游戏载入视图
    public class LoadingView : UIView
    {
        [UIWidget("Logo")]
        UISprite m_logo;
        [UIWidget("LogoEmpire")]
        UISprite m_logoEmpire;
        [UIWidget("Slider")]
        UISlider m_Slider;
        [UIWidget("Fore")]
        UISprite m_Fore;

        [UIWidget("LoadLabel")]
        UILabel m_loadLabel;//用于显示是连接，加载中
        [UIWidget("Progress")]
        UILabel m_progress;
        [UIWidget("ProgressPoint")]
        UILabel m_progressPoint;
        [UIWidget("FilesCount")]
        UILabel m_filesCount;
        [UIWidget("FilesCountPoint")]
        UILabel m_filesCountPoint;
        

        /// <summary>
        /// The label that receives the animated dots. SetUpdateLabel points it at the progress
        /// label or the file count label, depending on the state.
        /// </summary>
        UILabel m_pointTemp = null;

        string m_point = string.Empty;
        LoadState m_loadState = LoadState.Connecting;
        Task m_pointTask = null;
        Task m_roundPlayTask = null;
        /// <summary>
        /// Ends the PlayProgressAnim loop; it is checked only between cycles.
        /// </summary>
        bool m_bStopFlag = false;

        TweenProperty m_tweenProperty = null;

        /// <summary>
        /// The bundle file name is the last segment of prefabName: for "a/b" it checks DataPath +
        /// "b.unity3d". The local prefab is used in debug mode or when that file is absent.
        /// </summary>
        internal override void Load(string prefabName, Transform root, IUIController control)
        {
            LuaToCSFunction.PlayBgMusic(AudioName.Login, false, true);
            uiControl = control;

            if (ui != null)
            {
                GameObject.Destroy(ui);
            }
            string name = prefabName.Split(new char[] { '/' })[prefabName.Split(new char[] { '/' }).Length - 1];
            bool isLocal = GameStart.Instance.IsDebug || !File.Exists(LuaFramework.Util.DataPath + name + ".unity3d");
            ui = ObjectPoolManager.Instance.LoadObjectByName(prefabName, root, isLocal);

            this.prefabName = prefabName;
            ui.transform.localPosition = Vector3.zero;
            ui.transform.localScale = Vector3.one;

            LoadUIWidget();
        }//加载当前prefab      

        /// <summary>
        /// Exactly one of the two logos ends up active, chosen by the string from
        /// GetPackageName.
        /// </summary>
        internal void Init()
        {
            if (LuaToCSFunction.GetPackageName() == "com.Quanora.CallofWar.GoldenAgeAgain.HUAWEI")
            {
                m_logo.gameObject.SetActive(true);
                m_logoEmpire.gameObject.SetActive(false);
            }
            else
            {
                m_logo.gameObject.SetActive(false);
                m_logoEmpire.gameObject.SetActive(true);
            }
        }
        /// <summary>
        /// Each handled state sets the label text and shows either the percentage label or the file
        /// count label. Connecting also tweens the slider back to 0 and chains TweenFinished.
        /// Loading restarts the looping slider task. The dot task restarts in every case.
        /// </summary>
        public void SetUpdateLabel(LoadState state)
        {
            m_loadState = state;

            if (state == LoadState.Default)
            {
                m_loadLabel.text = DataManager.Instance.GetLanguageByKey("Bow58");
                
                m_filesCount.gameObject.SetActive(false);
                m_progress.gameObject.SetActive(true);
                m_pointTemp = m_progressPoint;
            }
            else if (state == LoadState.Connecting)
            {               
                m_loadLabel.text = DataManager.Instance.GetLanguageByKey("Bow59");

                m_filesCount.gameObject.SetActive(false);
                m_progress.gameObject.SetActive(true);
                m_pointTemp = m_progressPoint;

                m_tweenProperty = TweenProperty.BeginTween(m_Slider.gameObject, "UISlider", new object[] { "value", m_Slider.value, 0, 0.1f });
                EventDelegate.Set(m_tweenProperty.onFinished, TweenFinished);
            }
            else if (state == LoadState.Loading)
            {              
                m_loadLabel.text = DataManager.Instance.GetLanguageByKey("Bow60");

                m_filesCount.gameObject.SetActive(true);
                m_progress.gameObject.SetActive(false);
                m_pointTemp = m_filesCountPoint;
                if (m_roundPlayTask != null)
                {
                    m_roundPlayTask.Stop();
                }
                m_bStopFlag = false;
                m_roundPlayTask = new Task(PlayProgressAnim(), true);
                m_roundPlayTask.Start();
            }
            CreatePointTask();
        }

        /// <summary>
        /// Runs once after the reset tween for Connecting ends. If the state is still Connecting,
        /// it unhooks itself and starts a long 15-unit tween toward 0.99, so the bar creeps forward
        /// while connecting.
        /// </summary>
        void TweenFinished()
        {
            if (m_loadState == LoadState.Connecting && m_Slider.value < 1)
            {
                EventDelegate.Remove(m_tweenProperty.onFinished, TweenFinished);
                TweenProperty.BeginTween(m_Slider.gameObject, "UISlider", new object[] { "value", 0, 0.99, 15 });
            }
        }

        /// <summary>
        /// Each cycle starts a 5-unit slider tween and waits 5.1 s before the next. The stop flag
        /// is seen only between cycles, so a started cycle always finishes.
        /// </summary>
        IEnumerator PlayProgressAnim()
        {
            while (!m_bStopFlag)
            {
                TweenProperty.BeginTween(m_Slider.gameObject, "UISlider", new object[] { "value", 0, 1, 5 });
                yield return new WaitForSeconds(5.1f);
            }
        }

        void CreatePointTask()
        {
            if (m_pointTask != null)
            {
                m_pointTask.Stop();
                m_pointTask = null;
            }
            m_pointTask = new Task(UpdatePointLabel(), true);
            m_pointTask.Start();
        }
        /// <summary>
        /// The text cycles "", ".", "..", "..." and then back to "": on reaching 3 characters it
        /// resets to empty. Each step waits one frame plus 0.8 s.
        /// </summary>
        IEnumerator UpdatePointLabel()
        {
            while (true)
            {
                if (m_point.Length >= 3)
                {
                    m_point = string.Empty;
                }
                else
                {
                    m_point += ".";
                }
                m_pointTemp.text = m_point;
                yield return null;
                yield return new WaitForSeconds(0.8f);
            }
        }

        /// <summary>
        /// In Default the slider is set directly, for example 30 of 60 gives 0.5. In Connecting it
        /// tweens to full. In Loading the count label shows, for example, "(12/40)", with num
        /// truncated to an int. In every state a ratio of 1 or more also tweens the slider to full
        /// over 0.5.
        /// </summary>
        public void UpdateProgress(float num, int sum)
        {
            if (m_Slider == null)
            {
                return;
            }
            if (m_loadState == LoadState.Default)
            {
                m_Slider.value = num / sum;
            }
            else if (m_loadState == LoadState.Connecting)
            {
                TweenProperty.BeginTween(m_Slider.gameObject, "UISlider", new object[] { "value", m_Slider.value, 1, 0.1f });
            }
            else if (m_loadState == LoadState.Loading)
            {
                m_filesCount.text = "(" + (int)num + "/" + sum + ")";
                if (num / sum >= 1)
                {
                    m_bStopFlag = true;

                }
            }
            if(num/sum >=1)
            {
                TweenProperty.BeginTween(m_Slider.gameObject, "UISlider", new object[] { "value", m_Slider.value, 1, 0.5f });
            }
        }

        internal override void Show()
        {
            SetMaskShow(false);
            base.Show();
        }

        /// <summary>
        /// base.Release is not called; the slider is reset, both tasks are stopped, the tween
        /// callback is detached, and the bundle is unloaded through LuaToCSFunction. The stop flag
        /// is set only when a round task existed.
        /// </summary>
        internal override void Release()
        {
            m_Slider.value = 0.0f;
            if (m_pointTask != null)
            {
                m_pointTask.Stop();
                m_pointTask = null;
            }
            if (m_roundPlayTask != null)
            {
                m_roundPlayTask.Stop();
                m_roundPlayTask = null;
                m_bStopFlag = true;
            }
            if (m_tweenProperty != null)
            {
                EventDelegate.Remove(m_tweenProperty.onFinished, TweenFinished);
            }
            LuaToCSFunction.UnloadAssetBundle(ui);
            LuaFramework.Util.ClearMemory();
        }

    }
}
