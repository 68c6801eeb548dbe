/*
 * Model for the loading screen, holding only the current load state.
 */
using Bow.UI.Interface;
using UnityEngine;

namespace Bow.UI
{
    public class LoadingModel : UIModel
    {
        public LoadState LoadState;
        public LoadingModel()
            : base()
        {

        }
    }
}
