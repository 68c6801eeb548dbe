/*
 * Minimal controller on TestModel and TestView with no event handlers; InitView only calls the
 * view's empty Init.
 */
using Bow.UI.Interface;
using UnityEngine;

namespace Bow.UI.Test
{
    public class TestController : UIController<TestModel, TestView>
    {
        public TestController()
            : base()
        {
            sPrefabName = "PrefabsName";
        }
        protected override void InitView()
        {
            view.Init();
        }

        protected override void InitEventHandler()
        {
        }

    }
}
