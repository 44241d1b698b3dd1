/*
 * Lets a control receive the picked data object and toggle picking mode.
 */
using System.Windows.Forms;

using RALDATIA.Library.DataObj;

namespace RALDATIA.Library.Controls
{
    public interface IPickCtrl
    {
        void PickChanged(CDataObj aDataObj);

        void SetPicking(bool aPickingMode);
    }
}
