/*
 * Layout and cross-thread helpers for WinForms controls. Gaps derive from
 * Control.DefaultFont.Height: a third of it vertically, two thirds horizontally, plus optional
 * extra spacing. The list helpers build on the single-control ones. The Invoke helpers run one
 * property change or Close on the control's UI thread.
 */
namespace TaltaVo {
    internal static class WinFormsExtensions {
        public static void InvokeText(this Label label, string text) { label.Invoke(new Action(() => { label.Text = text; })); }
        public static void InvokeClose(this Form form) { try { form.Invoke(new Action(() => form.Close())); } catch { } }
        public static void InvokeEnabled(this Control control, bool enable) { try { control.Invoke(new Action(() => control.Enabled = enable)); } catch { } }
        /// <summary>
        /// Integer division truncates: a form at X 100 with Width 301 has its centre at X 250.
        /// </summary>
        public static Point getCenter(this Form form) { return new Point(form.Location.X + form.Width / 2, form.Location.Y + form.Height / 2); }
        public static void setCenter(this Form form, Point center) { form.Location = new Point(center.X - form.Width / 2, center.Y - form.Height / 2); }
        /// <summary>
        /// With DefaultFont.Height 15, a control below one whose Bottom is 40 gets Top 45 plus
        /// spacing.
        /// </summary>
        public static void setTopWithVerticalSpacing(this Control thisControl, Control control, int spacing = 0) { thisControl.Top = control.Bottom + Control.DefaultFont.Height / 3 + spacing; }
        public static void setBottomWithVerticalSpacing(this Control thisControl, Control control, int spacing = 0) { thisControl.Top = control.Top - thisControl.Height - Control.DefaultFont.Height / 3 - spacing; }
        public static void setLeftWithHorizontalSpacing(this Control thisControl, Control control, int spacing = 0) { thisControl.Left = control.Right + Control.DefaultFont.Height * 2 / 3 + spacing; }
        public static void setRightWithHorizontalSpacing(this Control thisControl, Control control) { thisControl.Left = control.Left - Control.DefaultFont.Height * 2 / 3 - thisControl.Width; }
        /// <summary>
        /// Leaves one full DefaultFont.Height between the control and the client area's right edge.
        /// </summary>
        public static void setRightToBorder(this Control thisControl, Form form) { thisControl.Left = form.ClientSize.Width - Control.DefaultFont.Height - thisControl.Width; }
        public static void setBottomToBorder(this Control thisControl, Form form) { thisControl.Top = form.ClientSize.Height - Control.DefaultFont.Height - thisControl.Height; }
        /// <summary>
        /// Takes the largest width and the largest height separately, then gives every control that
        /// size, so each may grow in one dimension.
        /// </summary>
        public static void setMatchingSize(this List<Control> controls) {
            int maxWidth = 0; int maxHeight = 0;
            controls.ForEach(control => { maxWidth = Math.Max(maxWidth, control.Width); maxHeight = Math.Max(maxHeight, control.Height); });
            controls.ForEach(control => { control.Width = maxWidth; control.Height = maxHeight; });
        }
        public static void alignWithHorizontalSpacing(this List<Control> theseControls, List<Control> controls) {
            // If controls is empty or no width is above zero, the new placeholder stays the
            // reference; on equal widths the first one wins.
            int maxWidth = 0; Control biggestControl = new Control();
            controls.ForEach(control => { if (control.Width > maxWidth) { maxWidth = control.Width; biggestControl = control; } });
            theseControls.ForEach(control => control.setLeftWithHorizontalSpacing(biggestControl));
        }
        /// <summary>
        /// A 30-high control beside a 20-high one gets a Top 5 above the other's.
        /// </summary>
        public static void alignMidPointVertical(this Control thisControl, Control control) { int difference = thisControl.Height - control.Height; thisControl.Top = control.Top - difference / 2; }
        public static void alignVerticalWithHorizontalSpacing(this Control thisControl, Control control, int spacing = 0) { thisControl.alignMidPointVertical(control); thisControl.setLeftWithHorizontalSpacing(control, spacing); }
        public static void align(this List<Control> theseControls, List<Control> controls) {
            if (theseControls.Count != controls.Count) throw new ArgumentException("Count of both Lists has to be equal!", "controls");
            theseControls.alignWithHorizontalSpacing(controls);
            for (int i = 0; i < controls.Count; i++) {
                // The shorter of each pair is centred on the taller, which keeps its Top; on equal
                // heights the control from theseControls moves.
                var taller = theseControls.ElementAt(i).Height > controls.ElementAt(i).Height ? theseControls.ElementAt(i) : controls.ElementAt(i);
                (theseControls.ElementAt(i).Height > controls.ElementAt(i).Height ? controls.ElementAt(i) : theseControls.ElementAt(i)).alignMidPointVertical(taller);
            }
        }
        /// <summary>
        /// Each control goes below its predecessor, so the first one anchors the column; fewer than
        /// two controls change nothing.
        /// </summary>
        public static void columnWithSpacing(this List<Control> controls) { for (int i = 1; i < controls.Count; i++) controls.ElementAt(i).setTopWithVerticalSpacing(controls.ElementAt(i - 1)); }
        public static void rowWithSpacing(this List<Control> controls) { for (int i = 1; i < controls.Count; i++) controls.ElementAt(i).setLeftWithHorizontalSpacing(controls.ElementAt(i - 1)); }
        public static void setMinimumSize(this List<Control> controls, Size size) { controls.ForEach(control => control.MinimumSize = size); }
    }
}
