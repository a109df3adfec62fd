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

    /// <summary>
    /// Values index AllxSectionHeader in StringTableMgr and name rows 0 to 2 of the matrix filled
    /// by CreateStringMatrix_AllXSectionList. The order must stay point name, build form,
    /// cumulative distance.
    /// </summary>
    internal enum AllXSectionListItem {
        
        /// <summary>
        /// 点名.
        /// </summary>
        PointName,
        
        /// <summary>
        /// 構造.
        /// </summary>
        BuildForm,
        
        /// <summary>
        /// 累加距離.
        /// </summary>
        CumulativeDist,
    }
    
    internal enum BitmapType {
        
        forPrint,
        
        ForScaleSettings,
    }
    
    /// <summary>
    /// 線形IP中間点計算用
    /// </summary>
    internal struct CenterLineIntermediatePnt {
        
        /// <summary>
        /// 点名
        /// </summary>
        internal string PointName;
        
        /// <summary>
        /// 累加距離
        /// </summary>
        internal ObveDex.Mobile.Common.Distance CumulativeDist;
        
        /// <summary>
        /// X座標
        /// </summary>
        internal ObveDex.Mobile.Common.Distance X;
        
        /// <summary>
        /// Y座標
        /// </summary>
        internal ObveDex.Mobile.Common.Distance Y;
        
        /// <summary>
        /// Z座標
        /// </summary>
        internal ObveDex.Mobile.Common.Distance Z;
        
        /// <summary>
        /// 接線角
        /// </summary>
        internal ObveDex.Mobile.Common.Angle TangentAngle;
    }
    
    /// <summary>
    /// Values index CoordinateHeaderXYZ and CoordinateHeaderNEZ. CreateStringMatrix_CoordList
    /// always writes the name to row 0, the code to row 4 and the point type to row 5, so those
    /// positions must hold for either coordinate order.
    /// </summary>
    internal enum CoordinateListItemXYZ {
        
        /// <summary>
        /// 点名.
        /// </summary>
        PointName,
        
        /// <summary>
        /// X.
        /// </summary>
        X,
        
        /// <summary>
        /// Y.
        /// </summary>
        Y,
        
        /// <summary>
        /// Z.
        /// </summary>
        Z,
        
        /// <summary>
        /// 属性.
        /// </summary>
        Attribute,
        
        /// <summary>
        /// 種別.
        /// </summary>
        PointType,
    }
    
    /// <summary>
    /// Same positions as CoordinateListItemXYZ, but with Z before the two plane coordinates.
    /// CoordinateHeaderZXY and CoordinateHeaderZNE follow this order.
    /// </summary>
    internal enum CoordinateListItemZXY {
        
        /// <summary>
        /// 点名
        /// </summary>
        PointName,
        
        /// <summary>
        /// Z
        /// </summary>
        Z,
        
        /// <summary>
        /// X
        /// </summary>
        X,
        
        /// <summary>
        /// Y
        /// </summary>
        Y,
        
        /// <summary>
        /// 属性
        /// </summary>
        Attribute,
        
        /// <summary>
        /// 種別
        /// </summary>
        PointType,
    }
    
    /// <summary>
    /// Values index InterMediateHeaderXYZ and InterMediateHeaderNEZ.
    /// CreateStringMatrix_IntermediatePntList puts the cumulative distance in row 1, X/Y/Z in rows
    /// 2 to 4 and the tangent angle in row 5.
    /// </summary>
    internal enum IntermediateListItemXYZ {
        
        /// <summary>
        /// 点名.
        /// </summary>
        PointName,
        
        /// <summary>
        /// 累加距離.
        /// </summary>
        CumulativeDist,
        
        /// <summary>
        /// X.
        /// </summary>
        X,
        
        /// <summary>
        /// Y.
        /// </summary>
        Y,
        
        /// <summary>
        /// Z.
        /// </summary>
        Z,
        
        /// <summary>
        /// 角度.
        /// </summary>
        TangentAngle,
    }
    
    /// <summary>
    /// Z-first variant. The header arrays and the matrix builder in StringTableMgr use only the
    /// X-Y-Z row order.
    /// </summary>
    internal enum IntermediateListItemZXY {
        
        /// <summary>
        /// 点名.
        /// </summary>
        PointName,
        
        /// <summary>
        /// 累加距離.
        /// </summary>
        CumulativeDist,
        
        /// <summary>
        /// Z.
        /// </summary>
        Z,
        
        /// <summary>
        /// X.
        /// </summary>
        X,
        
        /// <summary>
        /// Y.
        /// </summary>
        Y,
        
        /// <summary>
        /// 角度.
        /// </summary>
        TangentAngle,
    }
    
    /// <summary>
    /// AddInfoList selects the one-column block for the cross-section on the current page. MainList
    /// selects the table with one column per list entry.
    /// </summary>
    internal enum ListType {
        
        AddInfoList,
        
        MainList,
    }
    
    /// <summary>
    /// GetMaximamHeaderIndex labels entry i of PrintTitleList with TitleItemKind i and does not
    /// read Header. The list must therefore be kept in TitleItemKind order.
    /// </summary>
    public struct PrintTitleSet {
        
        internal TitleItemKind Header;
        
        public string Title;
    }
    
    /// <summary>
    /// Printer.AppMenu slots 0 to 3 call the print path for these values in declared order.
    /// </summary>
    internal enum PrintType {
        
        /// <summary>
        /// 座標図面
        /// </summary>
        Coord,
        
        /// <summary>
        /// 線形図面
        /// </summary>
        Center,
        
        /// <summary>
        /// 縦断図面
        /// </summary>
        Vertical,
        
        /// <summary>
        /// 横断図面
        /// </summary>
        XSection,
    }
    
    /// <summary>
    /// 印刷選択区分
    /// </summary>
    internal enum PrintTypeKind {
        
        /// <summary>
        /// Values index PrintTypeDetail in StringTableMgr one to one. Adding or reordering a value
        /// needs the same change in that array.
        /// </summary>
        Coordinate_List,
        
        Coordinate_Map,
        
        CenterLine_InputDataList,
        
        CenterLine_IntermediatePntList,
        
        CenterLine_Map,
        
        Profile_List,
        
        XSection_AllDataList,
        
        XSection_InputDataList,
        
        XSection_Map,
    }
    
    /// <summary>
    /// Rows 0 to 7 of the profile matrix and of ProfileHeader. The PVI type row holds text looked
    /// up from the two-entry PVILineType array.
    /// </summary>
    internal enum ProfileListItem {
        
        /// <summary>
        /// 点名.
        /// </summary>
        PointName,
        
        /// <summary>
        /// 累加距離.
        /// </summary>
        CumulativeDist,
        
        /// <summary>
        /// PVI種類.
        /// </summary>
        PVILineType,
        
        /// <summary>
        /// PH.
        /// </summary>
        PH,
        
        /// <summary>
        /// VC(L).
        /// </summary>
        VCL,
        
        /// <summary>
        /// VC(R).
        /// </summary>
        VCR,
        
        /// <summary>
        /// 前方勾配.
        /// </summary>
        FrontSlope,
        
        /// <summary>
        /// 後方勾配.
        /// </summary>
        RearSlope,
    }
    
    /// <summary>
    /// Values index the TitleItem strings. XSectionName maps to the XSectionNameExt resource.
    /// </summary>
    internal enum TitleItemKind {
        
        DataCenterName,
        
        RoadName,
        
        InputWay,
        
        LayerName,
        
        XSectionName,
        
        PrintTarget,
        
        ZoomPer,
    }
    
    internal enum UpdateRectngleType {
        
        /// <summary>
        /// メニュー画面から呼ばれた場合
        /// </summary>
        Initialize,
        
        /// <summary>
        /// 設定で変化した場合
        /// </summary>
        OperatedByControl,
    }
    
    /// <summary>
    /// Rows 0 to 6 of the one-column add-info matrix. Whether rows 2 and 3 hold N or E is decided
    /// by data.Order, not by this enum.
    /// </summary>
    internal enum XSectionAddInfoXYZ {
        
        /// <summary>
        /// 変化点点名.
        /// </summary>
        CenterPointName,
        
        /// <summary>
        /// 累加距離.
        /// </summary>
        CumulativeDist,
        
        /// <summary>
        /// CL_X.
        /// </summary>
        CenterlineX,
        
        /// <summary>
        /// CL_Y.
        /// </summary>
        CenterlineY,
        
        /// <summary>
        /// CL_Z.
        /// </summary>
        CenterlineZ,
        
        /// <summary>
        /// 水平差.
        /// </summary>
        DiffXY_CL,
        
        /// <summary>
        /// 垂直差.
        /// </summary>
        DiffZ_CL,
    }
    
    /// <summary>
    /// Z-first variant. CreateStringMatrix_AddInfo always writes Z to row 4, so this order is not
    /// followed there.
    /// </summary>
    internal enum XSectionAddInfoZXY {
        
        /// <summary>
        /// 変化点点名.
        /// </summary>
        CenterPointName,
        
        /// <summary>
        /// 累加距離.
        /// </summary>
        CumulativeDist,
        
        /// <summary>
        /// CL_Z.
        /// </summary>
        CenterlineZ,
        
        /// <summary>
        /// CL_X.
        /// </summary>
        CenterlineX,
        
        /// <summary>
        /// CL_Y.
        /// </summary>
        CenterlineY,
        
        /// <summary>
        /// 水平差.
        /// </summary>
        DiffXY_CL,
        
        /// <summary>
        /// 垂直差.
        /// </summary>
        DiffZ_CL,
    }
    
    /// <summary>
    /// Rows 0 to 5 of the cross-section input matrix. Depending on the slope type, only some of
    /// rows 2 to 5 receive a value.
    /// </summary>
    internal enum XSectionInputListItem {
        
        /// <summary>
        /// 点名.
        /// </summary>
        ComposedPointName,
        
        /// <summary>
        /// 入力方法.
        /// </summary>
        InputWay,
        
        /// <summary>
        /// 内空幅.
        /// </summary>
        Width,
        
        /// <summary>
        /// 勾配.
        /// </summary>
        Slope,
        
        /// <summary>
        /// 要素高.
        /// </summary>
        ElementHeight,
        
        /// <summary>
        /// 勾配系.
        /// </summary>
        SlopeRatio,
    }
    #endregion
}
