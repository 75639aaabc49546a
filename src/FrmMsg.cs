/*
 * Shows a borderless, skinned message dialog whose labels act as the title, the message text and
 * image buttons. The constructor fills in the text, sets out one or two buttons and adds a drop
 * shadow through the window class. Load starts a fade-in that runs back on the UI thread. Clicking
 * OK ends the dialog with DialogResult.OK. The close glyph or Cancel ends it with
 * DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;

namespace MetroUI
{
    public class FrmMsg : Form
    {
        private System.ComponentModel.IContainer components;
        private Label LBTitle;
        private Label LBClose;
        private Label LBMsg;
        private Label LBCancel;
        private Label LBOk;

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetClassLong(IntPtr hwnd, int nIndex);
        public FrmMsg(string title, string msg, bool bCancel)
        {
            // InitializeComponent must run first, because it creates the labels assigned below.
            InitializeComponent();
            LBTitle.Text = title;
            LBMsg.Text = msg;
            // With bCancel true, Cancel sits left at x=230 and OK right at x=292. Otherwise only
            // Cancel shows, moved into OK's right-hand slot, so that single button still returns
            // Cancel.
            if (bCancel)
            {
                LBCancel.Visible = LBOk.Visible = true;
                LBCancel.Location = new Point(230, 137);
                LBOk.Location = new Point(292, 137);
            }
            else
            {
                LBCancel.Visible = true;
                LBOk.Visible = false;
                LBCancel.Location = new Point(292, 137);
            }
            // ORs the flag into the existing class style so the other style bits are kept.
            SetClassLong(this.Handle, -26, GetClassLong(this.Handle, -26) | 0x20000); // drop shadow
        }
        /// <summary>
        /// The title, the message label and the form itself all share this handler. Any of them can
        /// start the press-and-drag on this frameless window.
        /// </summary>
        private void FrmMsg_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, 0x0112, 0xF009, 0);
            }
        }
        private void LBClose_MouseEnter(object sender, EventArgs e)
        {
            LBClose.Image = Properties.Resources.MSGClose_Ent;
        }
        private void LBClose_MouseDown(object sender, MouseEventArgs e)
        {
            LBClose.Image = Properties.Resources.MSGClose_Dwn;
            // A one-pixel shift down and right gives a pressed look. MouseUp moves it back, so the
            // two must stay paired.
            LBClose.Location = new Point(LBClose.Location.X + 1, LBClose.Location.Y + 1);
        }
        private void LBClose_MouseLeave(object sender, EventArgs e)
        {
            LBClose.Image = Properties.Resources.MSGClose_Nor;
        }
        private void LBClose_MouseUp(object sender, MouseEventArgs e)
        {
            LBClose.Location = new Point(LBClose.Location.X - 1, LBClose.Location.Y - 1);
        }
        private void LBClose_Click(object sender, EventArgs e)
        {
            // The Cancel label is also wired here, so both close controls give the same result.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        private void LBOk_MouseEnter(object sender, EventArgs e)
        {
            LBOk.Image = Properties.Resources.btn2_Ent;
        }
        private void LBOk_MouseLeave(object sender, EventArgs e)
        {
            LBOk.Image = Properties.Resources.btn2_Nor;
        }
        private void LBOk_MouseDown(object sender, MouseEventArgs e)
        {
            LBOk.Image = Properties.Resources.btn2_Dwn;
            LBOk.Location = new Point(LBOk.Location.X + 1, LBOk.Location.Y + 1);
        }
        private void LBOk_MouseUp(object sender, MouseEventArgs e)
        {
            LBOk.Location = new Point(LBOk.Location.X - 1, LBOk.Location.Y - 1);
        }
        private void LBOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
        private void LBCancel_MouseDown(object sender, MouseEventArgs e)
        {
            LBCancel.Image = Properties.Resources.btn_Dwn;
            LBCancel.Location = new Point(LBCancel.Location.X + 1, LBCancel.Location.Y + 1);
        }
        private void LBCancel_MouseEnter(object sender, EventArgs e)
        {
            LBCancel.Image = Properties.Resources.btn_Ent;
        }
        private void LBCancel_MouseLeave(object sender, EventArgs e)
        {
            LBCancel.Image = Properties.Resources.btn_Nor;
        }
        private void LBCancel_MouseUp(object sender, MouseEventArgs e)
        {
            LBCancel.Location = new Point(LBCancel.Location.X - 1, LBCancel.Location.Y - 1);
        }
        private delegate void FadeInDelegate();
        /// <summary>
        /// Queuing the work lets Load return first, so the form is shown at its starting Opacity of
        /// 0 before fading.
        /// </summary>
        private void FrmMsg_Load(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadProcSafe), null);
        }
        private void ThreadProcSafe(object state)
        {
            // Invoke marshals FadeIn onto the UI thread and blocks this pool thread until the fade
            // ends.
            this.Invoke(new FadeInDelegate(FadeIn));
        }
        private void FadeIn()
        {
            // Starting from 0, each pass adds 0.1, so about ten passes reach full opacity.
            // DoEvents repaints between steps because this loop holds the UI thread.
            while (this.Opacity != 1)
            {
                this.Opacity += 0.1;
                Thread.Sleep(2);
                Application.DoEvents();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Setting Opacity to 0 here is what FadeIn builds on. FormBorderStyle.None removes the
        /// system caption, which is why the labels supply close and drag.
        /// </summary>
        private void InitializeComponent()
        {
            LBTitle = new Label();
            LBClose = new Label();
            LBMsg = new Label();
            LBCancel = new Label();
            LBOk = new Label();
            this.SuspendLayout();

            LBTitle.BackColor = Color.Transparent;
            LBTitle.Font = new Font("宋体", 12.0F, FontStyle.Regular, GraphicsUnit.Point, 134);
            LBTitle.ForeColor = Color.FromArgb(95, 95, 95);
            LBTitle.Location = new Point(12, 13);
            LBTitle.Name = "LBTitle";
            LBTitle.Size = new Size(169, 20);
            LBTitle.TabIndex = 2;
            LBTitle.Text = "提示";
            LBTitle.TextAlign = ContentAlignment.MiddleLeft;
            LBTitle.MouseDown += new MouseEventHandler(this.FrmMsg_MouseDown);

            LBClose.BackColor = Color.Transparent;
            LBClose.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            LBClose.ForeColor = Color.LightGray;
            LBClose.Image = Properties.Resources.MSGClose_Nor;
            LBClose.Location = new Point(331, 9);
            LBClose.Name = "LBClose";
            LBClose.Size = new Size(17, 17);
            LBClose.TabIndex = 3;
            LBClose.TextAlign = ContentAlignment.MiddleRight;
            LBClose.Click += new EventHandler(this.LBClose_Click);
            LBClose.MouseDown += new MouseEventHandler(this.LBClose_MouseDown);
            LBClose.MouseEnter += new EventHandler(this.LBClose_MouseEnter);
            LBClose.MouseLeave += new EventHandler(this.LBClose_MouseLeave);
            LBClose.MouseUp += new MouseEventHandler(this.LBClose_MouseUp);

            LBMsg.BackColor = Color.Transparent;
            LBMsg.Font = new Font("宋体", 12.0F, FontStyle.Regular, GraphicsUnit.Point, 134);
            LBMsg.ForeColor = Color.FromArgb(95, 95, 95);
            LBMsg.Location = new Point(78, 74);
            LBMsg.Name = "LBMsg";
            LBMsg.Size = new Size(270, 63);
            LBMsg.TabIndex = 4;
            LBMsg.Tag = "";
            LBMsg.Text = "";
            LBMsg.MouseDown += new MouseEventHandler(this.FrmMsg_MouseDown);

            LBCancel.BackColor = Color.Transparent;
            LBCancel.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            LBCancel.ForeColor = Color.FromArgb(249, 249, 249);
            LBCancel.Image = Properties.Resources.btn_Nor;
            LBCancel.Location = new Point(230, 137);
            LBCancel.Name = "LBCancel";
            LBCancel.Size = new Size(56, 41);
            LBCancel.TabIndex = 6;
            LBCancel.Tag = "";
            LBCancel.Text = "取消";
            LBCancel.TextAlign = ContentAlignment.MiddleCenter;
            LBCancel.Click += new EventHandler(this.LBClose_Click);
            LBCancel.MouseDown += new MouseEventHandler(this.LBCancel_MouseDown);
            LBCancel.MouseEnter += new EventHandler(this.LBCancel_MouseEnter);
            LBCancel.MouseLeave += new EventHandler(this.LBCancel_MouseLeave);
            LBCancel.MouseUp += new MouseEventHandler(this.LBCancel_MouseUp);

            LBOk.BackColor = Color.Transparent;
            LBOk.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            LBOk.ForeColor = Color.FromArgb(249, 249, 249);
            LBOk.Image = Properties.Resources.btn2_Nor;
            LBOk.Location = new Point(292, 137);
            LBOk.Name = "LBOk";
            LBOk.Size = new Size(56, 41);
            LBOk.TabIndex = 9;
            LBOk.Tag = "";
            LBOk.Text = "确定";
            LBOk.TextAlign = ContentAlignment.MiddleCenter;
            LBOk.Click += new EventHandler(this.LBOk_Click);
            LBOk.MouseDown += new MouseEventHandler(this.LBOk_MouseDown);
            LBOk.MouseEnter += new EventHandler(this.LBOk_MouseEnter);
            LBOk.MouseLeave += new EventHandler(this.LBOk_MouseLeave);
            LBOk.MouseUp += new MouseEventHandler(this.LBOk_MouseUp);

            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = Properties.Resources.MSGBack;
            ClientSize = new Size(360, 187);
            ControlBox = false;
            Controls.Add(this.LBCancel);
            Controls.Add(this.LBMsg);
            Controls.Add(this.LBClose);
            Controls.Add(this.LBTitle);
            Controls.Add(this.LBOk);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmMsg";
            Opacity = 0D;
            StartPosition = FormStartPosition.CenterScreen;
            Load += new EventHandler(this.FrmMsg_Load);
            MouseDown += new MouseEventHandler(this.FrmMsg_MouseDown);

            this.ResumeLayout(false);

        }
    }
}
