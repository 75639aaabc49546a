/*
 * Tests FrmMsg by showing it modally and acting on it from a Windows Forms timer that runs inside
 * the dialog's message loop. Clicks, hovers and presses are raised directly on the box's named
 * labels, so no real input is needed. ShowAndDo is the only route by which a test sees what
 * ShowDialog returns, and every ShowDialog call in these tests goes through it. The hover test and
 * the drop-shadow test never show a box and work on its controls or window handle directly.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MetroUI.Tests
{
    /// <summary>
    /// Drives FrmMsg as a caller and a user would: shows it, acts on its labels through their own
    /// On… methods, and reads what ShowDialog hands back. Runs on an X display (Xvfb).
    /// </summary>
    public class FrmMsgTests
    {
        // Raises a control's event through its protected On… method, as a real mouse would.
        private static void Raise(Control control, string method, EventArgs e)
        {
            // The method is picked by name and by the runtime type of e, so a MouseEventArgs
            // selects OnMouseDown(MouseEventArgs). If no such method exists, GetMethod returns
            // null and Invoke throws a NullReferenceException.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        private static Color Shade(Label label)
        {
            // The top-left pixel stands in for the label's current image, so each state image must
            // differ at that point for the comparisons to mean anything.
            return ((Bitmap)label.Image).GetPixel(0, 0);
        }

        // Shows the box and, once it has faded in (or after 5 s), runs act; a box that act leaves
        // open is closed with Abort, so a click that fails to close it shows in the result.
        private static DialogResult ShowAndDo(FrmMsg box, Action act)
        {
            // This Windows Forms timer ticks on the UI thread while ShowDialog's loop runs, so act
            // can read and change the controls directly.
            Timer timer = new Timer { Interval = 20 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                // The handler waits until the fade-in ends, with a cap of 250 ticks at 20 ms each,
                // which is about 5 s.
                if (box.Opacity != 1 && ++ticks < 250) return;
                timer.Stop();
                act();
                // Assigning DialogResult to a modal form closes it. Abort therefore shows that act
                // left the box open.
                if (box.DialogResult == DialogResult.None) box.DialogResult = DialogResult.Abort;
            };
            // The timer starts on Shown, after the handle exists and the modal loop is running.
            box.Shown += (s, e) => timer.Start();
            return box.ShowDialog();
        }

        [Fact]
        public void ConfirmBoxPlacesBothButtonsAndAnswersTheOneClicked()
        {
            FrmMsg box = new FrmMsg("标题", "消息", true);
            // The Controls indexer finds a control by its Name and returns null if none matches.
            Control cancel = box.Controls["LBCancel"], ok = box.Controls["LBOk"];
            Assert.Equal(DialogResult.OK, ShowAndDo(box, () =>
            {
                Assert.True(cancel.Visible && ok.Visible);
                // With both buttons visible, Cancel sits 62 px to the left of OK at the same
                // height.
                Assert.Equal(new Point(230, 137), cancel.Location);
                Assert.Equal(new Point(292, 137), ok.Location);
                Assert.Equal("确定", ok.Text);
                Raise(ok, "OnClick", EventArgs.Empty);
            }));

            box = new FrmMsg("标题", "消息", true);
            Assert.Equal(DialogResult.Cancel, ShowAndDo(box, () =>
            {
                Assert.Equal("取消", box.Controls["LBCancel"].Text);
                Raise(box.Controls["LBCancel"], "OnClick", EventArgs.Empty);
            }));
        }

        [Fact]
        public void NoticeBoxShowsCancelAloneInTheRightSlotAndItsClickCloses()
        {
            FrmMsg box = new FrmMsg("标题", "消息", false);
            Control cancel = box.Controls["LBCancel"];
            Assert.Equal(DialogResult.Cancel, ShowAndDo(box, () =>
            {
                Assert.False(box.Controls["LBOk"].Visible);
                Assert.True(cancel.Visible);
                // Shown alone, Cancel takes OK's slot at (292, 137).
                Assert.Equal(new Point(292, 137), cancel.Location);
                Raise(cancel, "OnClick", EventArgs.Empty);
            }));
        }

        [Fact]
        public void CloseLabelClosesWithCancel()
        {
            FrmMsg box = new FrmMsg("标题", "消息", true);
            Assert.Equal(DialogResult.Cancel, ShowAndDo(box, () => Raise(box.Controls["LBClose"], "OnClick", EventArgs.Empty)));
        }

        [Fact]
        public void ButtonsChangeImageOnHoverAndPressAndReturnToTheirPlace()
        {
            FrmMsg box = new FrmMsg("标题", "消息", true);
            foreach (string name in new[] { "LBClose", "LBCancel", "LBOk" })
            {
                Label label = (Label)box.Controls[name];
                Color normal = Shade(label);
                Point place = label.Location;

                Raise(label, "OnMouseEnter", EventArgs.Empty);
                Color hover = Shade(label);
                Assert.NotEqual(normal, hover);

                // A press swaps in a third image and shifts the label 1 px right and 1 px down.
                // The release then puts it back.
                Raise(label, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.NotEqual(hover, Shade(label));
                Assert.NotEqual(normal, Shade(label));
                Assert.Equal(new Point(place.X + 1, place.Y + 1), label.Location);

                Raise(label, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.Equal(place, label.Location);

                Raise(label, "OnMouseLeave", EventArgs.Empty);
                Assert.Equal(normal, Shade(label));
            }
        }

        [Fact]
        public void FadesInFromZeroToOneOnceLoaded()
        {
            FrmMsg box = new FrmMsg("标题", "消息", false);
            // Before it is shown, the box starts fully transparent.
            Assert.Equal(0, box.Opacity);

            ShowAndDo(box, () => { });

            Assert.Equal(1, box.Opacity);
        }

        [Fact]
        public void ConstructorAddsDropShadowToTheClassStyle()
        {
            const int CS_DBLCLKS = 0x8, CS_DROPSHADOW = 0x20000, GCL_STYLE = -26;
            // The class style is shared by every window of the class. Resetting it to CS_DBLCLKS
            // through one box forces the next constructor to add CS_DROPSHADOW itself.
            FrmMsg.SetClassLong(new FrmMsg("", "", false).Handle, GCL_STYLE, CS_DBLCLKS);

            FrmMsg box = new FrmMsg("标题", "消息", false);

            // The exact match requires the constructor to OR the shadow bit into the existing
            // style rather than replace it.
            Assert.Equal(CS_DBLCLKS | CS_DROPSHADOW, FrmMsg.GetClassLong(box.Handle, GCL_STYLE));
        }
    }
}
