// スタンドイン: ObveDex Mobile ホストの共通型 (ObveDex.Mobile.Common / .Common.Calculation)。
// 印刷モジュールが呼ぶメンバーだけを持つ。
using System;
using System.Drawing;
using System.Globalization;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace ObveDex.Mobile.Common
{
    /// <summary>距離 (m)。DataEmpty は値なし。</summary>
    public struct Distance
    {
        /// <summary>値 (NaN は値なし)</summary>
        [XmlText]
        public double Value;

        public Distance(double value)
        {
            Value = value;
        }

        public static readonly Distance DataEmpty = new Distance(double.NaN);

        public bool HasValue
        {
            get { return !double.IsNaN(Value); }
        }

        public static explicit operator double(Distance d)
        {
            return d.Value;
        }

        public static explicit operator Distance(double d)
        {
            return new Distance(d);
        }

        public static bool operator ==(Distance a, Distance b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(Distance a, Distance b)
        {
            return !a.Equals(b);
        }

        public override bool Equals(object obj)
        {
            return obj is Distance && Value.Equals(((Distance)obj).Value);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
    }

    /// <summary>角度 (度)。DataEmpty は値なし。</summary>
    public struct Angle
    {
        /// <summary>度 (NaN は値なし)</summary>
        [XmlText]
        public double Degree;

        public static readonly Angle DataEmpty = new Angle { Degree = double.NaN };

        /// <summary>0～360度に正規化する</summary>
        public static Angle Normalization(Angle angle)
        {
            double d = angle.Degree % 360.0;
            return new Angle { Degree = d < 0 ? d + 360.0 : d };
        }
    }

    /// <summary>画面の解像度</summary>
    public static class DPITool
    {
        public static int DPI
        {
            get
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    return (int)Math.Round(g.DpiX);
                }
            }
        }
    }

    /// <summary>HKEY_CURRENT_USER\Software\ObveDex\Mobile 以下の設定値</summary>
    public static class RegistryMgr
    {
        private const string RootKey = "Software\\ObveDex\\Mobile\\";

        public static object GetValue(string key, string name, object defaultValue)
        {
            using (RegistryKey reg = Registry.CurrentUser.OpenSubKey(RootKey + key))
            {
                return reg == null ? defaultValue : reg.GetValue(name, defaultValue);
            }
        }

        public static void SetValue(string key, string name, object value)
        {
            using (RegistryKey reg = Registry.CurrentUser.CreateSubKey(RootKey + key))
            {
                reg.SetValue(name, value);
            }
        }
    }

    /// <summary>表示用文字列</summary>
    public static class AppResources
    {
        public static string ToString(Distance dist)
        {
            return ToString(dist, 0.001, false);
        }

        public static string ToString(Distance dist, bool unit)
        {
            return ToString(dist, 0.001, unit);
        }

        /// <summary>step の桁で丸めた距離 (unit: 単位 m を付ける)</summary>
        public static string ToString(Distance dist, double step, bool unit)
        {
            if (!dist.HasValue)
            {
                return "";
            }
            int digits = Math.Max(0, (int)Math.Ceiling(-Math.Log10(step) - 1e-9));
            double value = Math.Round(dist.Value / step) * step;
            return value.ToString("F" + digits, CultureInfo.InvariantCulture) + (unit ? " m" : "");
        }

        /// <summary>度分秒</summary>
        public static string ToString(Angle angle)
        {
            if (double.IsNaN(angle.Degree))
            {
                return "";
            }
            long seconds = (long)Math.Round(Math.Abs(angle.Degree) * 3600.0);
            return string.Format("{0}{1}°{2:00}'{3:00}\"",
                angle.Degree < 0 ? "-" : "", seconds / 3600, seconds / 60 % 60, seconds % 60);
        }
    }
}

namespace ObveDex.Mobile.Common.Calculation
{
    /// <summary>2次元計算</summary>
    public static class BasicCalc2D
    {
        public static Point MultiplyScalerToPoint(Point point, double scaler)
        {
            return new Point((int)Math.Round(point.X * scaler), (int)Math.Round(point.Y * scaler));
        }

        public static Size MultiplyScalerToSize(Size size, double scaler)
        {
            return new Size((int)Math.Round(size.Width * scaler), (int)Math.Round(size.Height * scaler));
        }
    }
}
