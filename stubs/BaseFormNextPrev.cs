// スタンドイン: ObveDex Mobile ホストの画面の基底 (ObveDex.Mobile.UIParts.BaseFormNextPrev)。
// 下端に機能ボタン (button_First～button_Fourth、派生画面が表示するまで非表示) と OK・キャンセルを並べる。
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
    public class BaseFormNextPrev : Form
    {
        private const int ButtonAreaHeight = 40;

        protected BaseButton button_First;
        protected BaseButton button_Second;
        protected BaseButton button_Third;
        protected BaseButton button_Fourth;
        protected Panel panel_Top;
        protected Panel panel_Bottom;
        protected Panel panel_Button;
        protected Panel panel_ButtonOK;
        private BaseButton button_OK;
        private BaseButton button_Cancel;

        public event EventHandler ButtonOKClick;
        public event EventHandler ButtonCancelClick;

        public BaseFormNextPrev()
        {
            // 上下の帯 (派生画面のデザイナが位置と大きさを決める)
            panel_Top = new Panel { Size = Size.Empty };
            panel_Bottom = new Panel { Size = Size.Empty };
            panel_Button = new FlowLayoutPanel();
            panel_ButtonOK = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft };
            button_First = CreateButton(panel_Button, false);
            button_Second = CreateButton(panel_Button, false);
            button_Third = CreateButton(panel_Button, false);
            button_Fourth = CreateButton(panel_Button, false);
            button_Cancel = CreateButton(panel_ButtonOK, true);
            button_Cancel.Text = "キャンセル";
            button_Cancel.Click += (s, e) => { if (ButtonCancelClick != null) ButtonCancelClick(this, e); };
            button_OK = CreateButton(panel_ButtonOK, true);
            button_OK.Text = "OK";
            button_OK.Name = "button_OK";
            button_OK.Click += (s, e) => { if (ButtonOKClick != null) ButtonOKClick(this, e); };
            Controls.AddRange(new Control[] { panel_Top, panel_Bottom, panel_Button, panel_ButtonOK });
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
        }

        private static BaseButton CreateButton(Panel panel, bool visible)
        {
            var button = new BaseButton { Size = new Size(80, 30), Visible = visible };
            panel.Controls.Add(button);
            return button;
        }

        public string HelpContents { get; set; }

        public SIPEntType SIPEntType { get; set; }

        /// <summary>OK で閉じる</summary>
        public void CloseOK()
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>ボタンの並びを画面の下端に置く</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int top = ClientSize.Height - ButtonAreaHeight;
            panel_ButtonOK.SetBounds(ClientSize.Width - 180, top, 180, ButtonAreaHeight);
            panel_Button.SetBounds(0, top, ClientSize.Width - 180, ButtonAreaHeight);
        }
    }
}
