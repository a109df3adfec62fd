using System;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App {
    #region 構造体

    /// <summary>線形入力点リスト項目</summary>
    internal enum CenterLineInputListItem {
        /// <summary>種類</summary>
        ElementType,

        /// <summary>点名</summary>
        PointName,

        /// <summary>X座標値</summary>
        X,

        /// <summary>Y座標値</summary>
        Y,

        /// <summary>転向方向</summary>
        Direction,

        /// <summary>半径</summary>
        Radius,

        /// <summary>クロソイド始点半径</summary>
        R1,

        /// <summary>クロソイドパラメータ</summary>
        A,

        /// <summary>クロソイド終点半径</summary>
        R2,

        /// <summary>角度</summary>
        Angle,

        /// <summary>曲線長</summary>
        Length,

        /// <summary>累加距離</summary>
        CumulativeDist,

        /// <summary>クロソイド始点長</summary>
        A1,

        /// <summary>クロソイド終点長</summary>
        A2,

        /// <summary>ＩＰ種別</summary>
        Type,

        /// <summary>前IPへの接続角度</summary>
        AngleBp2Ip,

        /// <summary>前IPとの距離</summary>
        Dist2Ip,

        /// <summary>前IPと後IPとの距離</summary>
        DistBetw2Ip,

        /// <summary>交角</summary>
        IA
    }

    /// <summary>縦断IP入力データ用件列挙型</summary>
    internal enum ElementType {
        /// <summary>直線</summary>
        Line,

        /// <summary>曲線</summary>
        Curve,

        /// <summary>クロソイド</summary>
        Clothoid,

        /// <summary>始点</summary>
        startPnt,

        /// <summary>終点</summary>
        EndPnt,

        /// <summary>IP点</summary>
        IpPoint
    }

    /// <summary>縦断IP入力データ</summary>
    internal struct CenterLineInputPnt {
        /// <summary>要素種別 </summary>
        internal ElementType pntType;

        /// <summary>点名</summary>
        internal string PointName;

        /// <summary>X座標</summary>
        internal Distance X;

        /// <summary>Y座標</summary>
        internal Distance Y;

        /// <summary>方向の種別値</summary>
        internal DirectionType? directionType;

        /// <summary>半径</summary>
        internal Distance Radius;

        /// <summary>Radius1</summary>
        internal Distance Radius1;

        /// <summary>クロソイドパラメータ</summary>
        internal Distance A;

        /// <summary>Radius2</summary>
        internal Distance Radius2;

        /// <summary>曲線長(長さ)</summary>
        internal Distance Length;

        /// <summary>接線角</summary>
        internal Angle TangentAngle;

        /// <summary>展開距離</summary>
        internal Distance CumulativeDist;

        /// <summary>A1</summary>
        internal double? A1;

        /// <summary>A2</summary>
        internal double? A2;

        /// <summary>ＩＰ種別</summary>
        internal IPType Type;

        /// <summary>前IPへの接続角度</summary>
        internal Angle AngleBp2Ip;

        /// <summary>前IPとの距離</summary>
        internal Distance Dist2Ip;

        /// <summary>前IPと後IPとの距離</summary>
        internal Distance DistBetw2Ip;

        /// <summary>交角</summary>
        internal Angle IA;
    }

    /// <summary>横断図凡例出力書式.</summary>
    internal enum shortStrExt {
        /// <summary>なし</summary>
        None = 0,

        /// <summary>右側</summary>
        Right = 1,

        /// <summary>左側 </summary>
        Left = 2
    }
    #endregion
}
