/*
 * View whose empty Init satisfies the call from TestController.InitView.
 */
using Bow.UI.Interface;
using UnityEngine;

namespace Bow.UI.Test
{
    public class TestView : UIView
    {
        internal void Init() { }
    }
}
