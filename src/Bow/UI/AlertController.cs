/*
 * Controller for the alert popup. The constructor names its prefab. SetData fills the AlertModel,
 * and InitView initialises the view and then pushes that model into it.
 * SocketManager.ShowConnectFailAlert calls SetData and then Show, so the model already holds the
 * text by the time the view reads it.
 */
using Bow.Data;
using Bow.Network;

namespace Bow.UI
{
    public class AlertController:Interface.UIController<AlertModel,AlertView>
    {
        public AlertController()
        {
            sPrefabName = PrefabsName.AlertView;
        }
        

        protected override void InitView()
        {
            view.Init();
            view.SetView(model);
        }

        internal void SetData(string title, string desc, string btnText,AlertType type)
        {
            // The stored type decides what AlertView's confirm button does when clicked.
            model.AlertType = type;
            model.Title = title;
            model.Desc = desc;
            model.BtnText = btnText;
        }

        protected override void InitEventHandler()
        {
        }
    }

    public class AlertModel : Interface.UIModel
    {
        /// <summary>
        /// 弹出类型（主要用于点击之后的逻辑操作）
        /// </summary>
        public AlertType AlertType;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title;
        /// <summary>
        /// 内容
        /// </summary>
        public string Desc;
        /// <summary>
        /// 按钮的文本
        /// </summary>
        public string BtnText;
    }
}
