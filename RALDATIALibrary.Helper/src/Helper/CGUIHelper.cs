using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System;

namespace RALDATIA.Library.Helper
{
    /// <summary>
    /// CGUIHelper: is a GUI helper class for easier Placing and resizing of GUI elements.
    /// Main functionalities:
    /// Setting control positions as columns or rows.
    /// Identifiing maximum width for control columns.
    /// </summary>
    public static class CGUIHelper
    {
        /// <summary>
        /// Returns the final next position for Control placement with a maximum width of each column set and repositions given objects at the next place.
        /// </summary>
        /// <param name="x">X-coord headstart</param>
        /// <param name="userControls">Objects</param>
        /// <returns>End of the last field position with a sorting by maxwidth of each column or headstart.</returns>
        public static int GetSetPos(int x, List<UserControl> userControls)
        {
            // With an empty list, or one holding only nulls, the method returns x unchanged.
            int maxwidth = 0;
            foreach (UserControl uC in userControls)
            {
                if (uC != null)
                {
                    // Only the X coordinate changes. Each control keeps its own Y.
                    var P = new Point(x, uC.Location.Y);
                    uC.Location = P;
                    maxwidth = Math.Max(uC.Size.Width, maxwidth);
                }
            }
            return x + maxwidth;
        }

        /// <summary>
        /// Sets the width of the given controls at once
        /// </summary>
        /// <param name="w">Width</param>
        /// <param name="controls">Controls</param>
        public static void SetWidth(int w, List<Control> controls)
        {
            foreach (Control ctrl in controls)
            {
                if (ctrl != null)
                    ctrl.Width = w;
            }
        }

        public static int RefillRows(int y0, int dy, Control control, Control objs)
        {
            // The single control is wrapped in a list so it shares the list overload's spacing
            // rules.
            var o = RefillRows(y0, dy, control, new List<Control> { objs });
            return o;
        }


        /// <summary>
        /// Refill the given list with controls.
        /// </summary>
        /// <param name="y0">starting y coordinate.</param>
        /// <param name="dy">Extra height for each object.</param>
        /// <param name="control">Parent control.</param>
        /// <param name="objs">List of objects / control.</param>
        public static int RefillRows(int y0, int dy, Control control, List<Control> objs)
        {
            int x = 0;
            int j = y0;

            // Each non-null control is placed dy below the previous bottom edge, and then the
            // cursor moves past its height. For example, with y0=10, dy=5 and heights 20 and 30,
            // the controls are placed at y=15 and y=40, and the method returns 70.
            foreach (Control obj in objs)
            {
                if (obj != null)
                {
                    j += dy;
                    // Every control takes the X position of the first list entry. If that entry is
                    // null, x stays 0.
                    if (obj == objs[0])
                        x = obj.Location.X;
                    obj.Location = new Point(x, j);
                    j += obj.Height;
                    // Controls are added to the parent only after they have been positioned.
                    control.Controls.Add(obj);
                }
            }
            return j;
        }
    }
}
