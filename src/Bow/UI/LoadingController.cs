/*
 * Controller for the loading screen, built on LoadingModel and LoadingView. It passes progress
 * values to the view, and stores the load state in the model while also showing it on the view.
 */
using Bow.UI.Interface;
using UnityEngine;

namespace Bow.UI
{
    public class LoadingController : UIController<LoadingModel, LoadingView>
    {
        public LoadingController()
            : base()
        {
            sPrefabName = PrefabsName.LoadingView;
        }
        protected override void InitView()
        {
            view.Init();
        }
        /// <summary>
        /// With the default sum of 1, num is read as a fraction, so 0.5 means half done.
        /// </summary>
        public void UpdateProgress(float num, int sum=1)
        {
            view.UpdateProgress(num, sum);
        }
        /// <summary>
        /// 是连接还是资源正在加载
        /// </summary>
        public void SetUpdateInfo(LoadState state)
        {
            uiModel.LoadState = state;
            view.SetUpdateLabel(state);
        }

        protected override void InitEventHandler()
        {
        }

    }
}
