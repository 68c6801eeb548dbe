/*
 * NGUI alert window. Load takes an instance from the object pool, binds the UIWidget-tagged fields
 * and adds a mask. Init hooks the confirm button and shows the window, and SetView copies the
 * model's text and type onto the widgets. Hide returns the instance to the pool, and the next Show
 * loads a fresh one and refills it from the controller's model. The confirm button acts on the
 * stored alert type: it retries the Main connection, exits the game, or opens the app's store page
 * through Android.
 */
using Bow.Data;
using Bow.Network;
using Bow.UI.Interface;
using LuaFramework;
using UnityEngine;

namespace Bow.UI
{
    public class AlertView : UIView
    {
        /// <summary>
        /// Not bound by attribute; SetView finds it as the "BtnLabel" child of the confirm button.
        /// </summary>
        private UILabel m_confirmBtnLabel;
        [UIWidget("DescTxt")]
        private UILabel m_descLabel;
        [UIWidget("NoErrorDescTxt")]
        private UILabel m_noErrorDescTxt;
        [UIWidget("ErrorTips")]
        private UISprite m_errorTips;
        [UIWidget("TitleTxt")]
        private UILabel m_titleLabel;
        [UIWidget("ConfirmBtn")]
        private UISprite m_confirmBtn;

        /// <summary>
        /// Copied from the model in SetView and read only when the confirm button is clicked.
        /// </summary>
        private AlertType alertType;
        public AlertView()
        {

        }

        internal override void Load(string prefabName, Transform root, IUIController control)
        {
            uiControl = control;
            // Destroys any earlier instance so that reloading does not leave two alert objects
            // under the root.
            if (ui != null)
            {
                GameObject.Destroy(ui);
            }
            ui = ObjectPoolManager.Instance.LoadObjectByName(prefabName, root, true);
            this.prefabName = prefabName;
            //一定要设置localPosition和Scale
            ui.transform.localPosition = Vector3.zero;
            ui.transform.localScale = Vector3.one;
            LoadUIWidget();
            CreatMask();
        }

        internal void Init()
        {

            UIEventListener.Get(m_confirmBtn.gameObject).onClick += OnCloseHandler;
            Show();
        }

        private void OnCloseHandler(GameObject go)
        {
            if (alertType == AlertType.ConnectServerFail)
            {
                // If the Main client is already connected, StartConnect invokes ConnectCallback at
                // once with success.
                SocketManager.Instance.StartConnect(ClientType.Main, ConnectCallback);
            }
            else if (alertType == AlertType.ServerMaintenance)
            {
                LuaToCS.LuaToCSFunction.ExitGame();
            }
            else if (alertType == AlertType.GoToShopUpdateAPP)
            {
                // Calls the Java method launchAppDetail on Unity's current Android activity.
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("launchAppDetail");
            }
        }

        /// <summary>
        /// Hides the alert on both success and failure, but restarts the Lua main script only when
        /// the Main connection succeeded.
        /// </summary>
        private void ConnectCallback(int type, bool flag)
        {
            GUIManager.Instance.AlertView.Hide();
            if (type == (int)ClientType.Main && flag == true)
            {
                AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr").StartMain();
            }
        }

        internal void SetView(AlertModel model)
        {
            alertType = model.AlertType;
            ui.GetComponent<UIPanel>().depth = 21;
            m_confirmBtnLabel = m_confirmBtn.transform.FindChild("BtnLabel").gameObject.GetComponent<UILabel>();
            m_confirmBtnLabel.text = model.BtnText;
            m_titleLabel.text = model.Title;
            m_descLabel.text = model.Desc;
            // Always shows the error layout: the description and the error icon are turned on, and
            // the no-error text is turned off.
            m_descLabel.gameObject.SetActive(true);
            m_noErrorDescTxt.gameObject.SetActive(false);
            m_errorTips.gameObject.SetActive(true);

        }

        internal override void Show()
        {
            // Reloads only after Hide, and shows the model's current data; if an instance already
            // exists, it is left as it is.
            if (ui == null)
            {
                ui = ObjectPoolManager.Instance.LoadObjectByName(prefabName, AppConst.UIRoot, false);
                //一定要设置localPosition和Scale
                ui.transform.localPosition = Vector3.zero;
                ui.transform.localScale = Vector3.one;
                SetMaskShow(true);
                SetView(((AlertController)uiControl).uiModel);
            }
        }

        internal override void Hide()
        {
            if (ui != null)
            {
                ObjectPoolManager.Instance.PoolDestroy(ui);
                // Clearing the reference makes the next Show load and fill a new instance.
                ui = null;
            }
        }
    }
}
