/*
 * Base types for a model-controller-view UI layer. A UIController builds and loads its Model in
 * the constructor but builds its View only on the first Show (or an explicit Load), which
 * instantiates the prefab named by sPrefabName under AppConst.UIRoot. The view then binds its
 * UIWidget-tagged fields to child objects by reflection. PreController links one controller to
 * another: assigning it hides the earlier controller, and hiding this one shows it again. Release
 * tears the view down and clears both flags, so a later Show loads it again.
 */
using Bow.UI;
using LuaFramework;
using System;
using UnityEngine;

namespace Bow.UI.Interface
{
    //所有controller最基础的接口和抽象类
    public abstract class IUIController
    {
        protected bool bIsShow = false;
        protected bool bIsLoaded = false;
        public bool IsShow
        {
            get { return bIsShow; }
        }
        public bool IsLoaded
        {
            get { return bIsLoaded; }
        }
        /// <summary>
        /// The controller to return to when this one is hidden.
        /// </summary>
        private IUIController m_preController= null;
        public IUIController PreController
        {
            get { return m_preController; }
            // Assigning a controller hides it at once; assigning null hides nothing. Hide relies
            // on this when it clears the link.
            set
            {
                m_preController = value;
                if (m_preController != null)
                {
                    m_preController.Hide();
                }
            }
        }
        /// <summary>
        /// Subclasses set this in their constructor; Load reads it when the view is first built.
        /// </summary>
        protected string sPrefabName = null; 
        public abstract void Load();
        public abstract void Show();
        public abstract void Hide();
        public abstract void Release();
        protected abstract void InitEventHandler();
        protected abstract void InitView();
    }

    //实现类必须将此抽象类继承
    public abstract class UIController<Model, View> : IUIController
        where Model : UIModel, new()
        where View : UIView, new()
    {
        protected Model model = null;
        protected View view = null;
        public View uiView
        {
            get { return view; }
        }
        //访问View类数据的入口
        public Model uiModel
        {
            get { return model; }
        }

        /// <summary>
        /// The model is created and loaded once per controller instance. The view waits for Load.
        /// </summary>
        public UIController()
        {
            model = new Model();            
            model.Load();
        }

        /// <summary>
        /// Always creates a fresh View. InitView runs after view.Load so subclasses can use the
        /// widget fields bound there.
        /// </summary>
        public override void Load()
        {
            view = new View();            
            view.Load(sPrefabName, AppConst.UIRoot, this);
            InitView();
            bIsLoaded = true;
        }
        /// <summary>
        /// Clearing bIsLoaded makes the next Show rebuild the view through Load.
        /// </summary>
        public override void Release()
        {
            view.Release();
            view = null;
            bIsLoaded = false;
            bIsShow = false;
        }

        /// <summary>
        /// InitEventHandler runs on every Show, not only on the first one.
        /// </summary>
        public override void Show()
        {
            if (!bIsLoaded)
            {
                Load();
            }
            InitEventHandler();
            view.Show();
            bIsShow = true;                      
        }
        /// <summary>
        /// The earlier controller is shown before this view is hidden. Setting PreController to
        /// null afterwards goes through the setter, which hides nothing for null.
        /// </summary>
        public override void Hide()
        {
            if(PreController != null)
            {
                
                PreController.Show();
                PreController = null;
            }
            view.Hide();
            bIsShow = false;
        }
        /// <summary>
        /// 当前窗口隐藏时同时移除事件
        /// </summary>
        protected virtual void RemoveViewEvent()
        {

        }
    }

    /// <summary>
    /// 实现类必须将此抽象类继承
    /// </summary>
    public abstract class UIModel
    {
        internal virtual void Load()
        {

        }
        internal virtual void Release()
        {

        }
    }

    /// <summary>
    /// 实现类必须将此抽象类继承
    /// </summary>
    public abstract class UIView
    {


        /// <summary>
        /// Marks a view field with the name of the child object that LoadUIWidget binds it to.
        /// </summary>
        [AttributeUsage(AttributeTargets.Field)]
        protected class UIWidgetAttribute : Attribute
        {
            public readonly string WidgetName = null;
            public UIWidgetAttribute(string widgetName) : base()
            {
                WidgetName = widgetName;
            }
        }
        protected IUIController uiControl = null;
        protected string prefabName = null;//prefab名
        protected GameObject ui = null;//此view对应的prefab实例
        public GameObject UI
        {
            get { return ui; }
        }
        protected GameObject m_mask = null;
        /// <summary>
        /// If this view already holds an instance, that instance is destroyed before the new one is
        /// loaded. Position and scale are reset under root, and widget binding comes last because
        /// it searches the new instance.
        /// </summary>
        internal virtual void Load(string prefabName, Transform root, IUIController control)
        {
            uiControl = control;

            if (ui != null)
            {
                GameObject.Destroy(ui);
            }
            ui = ObjectPoolManager.Instance.LoadObjectByName(prefabName, root, false);

            this.prefabName = prefabName;
            ui.transform.localPosition = Vector3.zero;
            ui.transform.localScale = Vector3.one;

            LoadUIWidget();
        }//加载当前prefab            
        /// <summary>
        /// 创建遮罩
        /// </summary>
        public virtual void CreatMask()
        {
            if (m_mask == null)
            {
                m_mask = ObjectPoolManager.Instance.LoadObjectByName(PrefabsName.GameMask, ui.transform, true);
            }
            m_mask.transform.localPosition = Vector3.zero;
            m_mask.transform.localScale = Vector3.one;
        }
        /// <summary>
        /// The instance, if any, is detached before DestroyImmediate. Then unused assets are unloaded
        /// and a collection is forced.
        /// </summary>
        internal virtual void Release()
        {
            if (ui != null)
            {
                ui.transform.parent = null;
                UnityEngine.Object.DestroyImmediate(ui);
            }
            UnityEngine.Resources.UnloadUnusedAssets();
            GC.Collect();
        }//释放当前prefab
        internal virtual void Show()
        {
            ui.SetActive(true);
        }
        internal virtual void Hide()
        {
            ui.SetActive(false);
        }

        protected void SetMaskShow(bool flag)
        {
            if (m_mask != null)
            {
                m_mask.SetActive(flag);
            }
        }
        /// <summary>
        /// Views whose root has no UIPanel are left as they are.
        /// </summary>
        internal virtual void SetDepth(int nDepthIndex)
        {
            if (ui.GetComponent<UIPanel>() != null)
            {
                ui.GetComponent<UIPanel>().depth = nDepthIndex;
            }
        }
        #region 内容
        /// <summary>
        /// For each instance field tagged with UIWidget, finds the child named in the attribute. A
        /// missing child leaves the field unchanged. If the field's type differs from the found
        /// object's type, the object is treated as a GameObject and the component of the field's
        /// type is taken from it. For example, a UISlider field tagged "Slider" gets the slider
        /// component of the child named Slider.
        /// </summary>
        protected void LoadUIWidget()
        {
            Util.RefectionHelper.MemberProcessor<UIWidgetAttribute> processor = new Util.RefectionHelper.MemberProcessor<UIWidgetAttribute>(
                    delegate(System.Reflection.MemberInfo m, UIWidgetAttribute attr)
                    {
                        System.Reflection.FieldInfo fieldInfo = m as System.Reflection.FieldInfo;
                        object obj = ObjectPoolManager.Instance.GetChildByName(ui, attr.WidgetName);
                        if (obj == null)
                        {
                            return;
                        }
                        if (!fieldInfo.FieldType.Equals(obj.GetType()))
                        {
                            GameObject chGameObject = obj as GameObject;
                            obj = chGameObject.GetComponent(fieldInfo.FieldType);
                        }
                        fieldInfo.SetValue(this, obj);
                    }
            );
            Util.RefectionHelper.ProcessInstanceFieldWithCustomAttribute(this, processor);
        }
        #endregion

    }

}
