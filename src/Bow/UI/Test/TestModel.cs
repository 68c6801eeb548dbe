/*
 * Model for the test controller, with no state of its own.
 */
using Bow.UI.Interface;
using UnityEngine;

namespace Bow.UI.Test
{
    public class TestModel : UIModel
    {
        public TestModel()
            : base()
        {

        }
    }
}
