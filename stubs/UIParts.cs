// スタンドイン: ObveDex Mobile ホストの UI 部品 (ObveDex.Mobile.UIParts)。
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>ボタンの画像位置</summary>
    public enum ImagePosition { Left }

    /// <summary>ソフトウェアキーボードの扱い</summary>
    public enum SIPEntType { EscapeInvokeSIP }

    /// <summary>ボタン</summary>
    public class BaseButton : Button
    {
        public ImagePosition ImagePosition { get; set; }
    }

    /// <summary>文字列のコンボボックス</summary>
    public class ComboBoxString : ComboBox
    {
        public ComboBoxString(IContainer container)
        {
            container.Add(this);
        }
    }

    /// <summary>整数のコンボボックス (縮尺の入力と、使った縮尺の履歴 (スタック))</summary>
    public class ComboBoxInt : ComboBox
    {
        private const string RegStackKey = "App.Stack\\ComboBoxInt";
        private const int StackMax = 10;
        private string m_StackName;
        private int m_Data;

        public ComboBoxInt(IContainer container)
        {
            container.Add(this);
            Max = int.MaxValue;
            Min = int.MinValue;
        }

        public double Max { get; set; }

        public double Min { get; set; }

        public bool JobDepend { get; set; }

        public ComboBoxStyle DropDownStyleEx
        {
            get { return DropDownStyle; }
            set { DropDownStyle = value; }
        }

        /// <summary>入力された値 (Min～Max)</summary>
        public int Data
        {
            get
            {
                int value;
                if (int.TryParse(Text.Trim(), out value))
                {
                    m_Data = Clamp(value);
                }
                return m_Data;
            }
            set
            {
                m_Data = Clamp(value);
                Text = m_Data.ToString();
            }
        }

        /// <summary>フォーカスを失ったら入力を範囲内の値に直す</summary>
        protected override void OnLostFocus(EventArgs e)
        {
            Data = Data;
            base.OnLostFocus(e);
        }

        private int Clamp(int value)
        {
            return (int)Math.Max(Min, Math.Min(Max, value));
        }

        /// <summary>key に保存した値を選択肢にし、defaultValue を表示する</summary>
        public void ReadStack(string key, int defaultValue)
        {
            m_StackName = key;
            Items.Clear();
            string stack = (string)RegistryMgr.GetValue(RegStackKey, key, "");
            foreach (string item in stack.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Items.Add(item);
            }
            Data = defaultValue;
        }

        /// <summary>現在の値を先頭にして選択肢を保存する</summary>
        public void WriteStack()
        {
            var stack = new List<string> { Data.ToString() };
            foreach (object item in Items)
            {
                if (!stack.Contains(item.ToString()) && stack.Count < StackMax)
                {
                    stack.Add(item.ToString());
                }
            }
            RegistryMgr.SetValue(RegStackKey, m_StackName, string.Join(",", stack));
        }
    }

    /// <summary>メッセージボックス</summary>
    public static class MesBox
    {
        public static DialogResult Show(string text, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OK, icon);
        }
    }

    /// <summary>例外のメッセージ</summary>
    public static class ExceptionMessage
    {
        public static void Show(Exception ex)
        {
            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>デザイナ上かどうか</summary>
    public static class DesignSupport
    {
        public static bool IsDesignMode
        {
            get { return LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }
    }

    /// <summary>カーソルの変更</summary>
    public static class CursorUtility
    {
        public enum CursorType { Arrow, Hand, Grab }

        public static void ChangeCursor(Control control, CursorType type)
        {
            switch (type)
            {
                case CursorType.Hand:
                    control.Cursor = Cursors.Hand;
                    break;
                case CursorType.Grab:
                    control.Cursor = Cursors.SizeAll;
                    break;
                default:
                    control.Cursor = Cursors.Arrow;
                    break;
            }
        }
    }
}
