// スタンドイン: ObveDex Mobile ホストの現場データ (ObveDex.Mobile.DBManager と ObveDex.Mobile.Common の一部)。
// 一つの現場を XML の現場ファイル (stubs/SampleJob.xml の形) から XmlSerializer で読む。
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Common
{
    /// <summary>座標値</summary>
    public class Coordinate
    {
        public Distance N;
        public Distance E;
        public Distance Z;
    }

    /// <summary>横断</summary>
    public class XSectionData
    {
        [XmlAttribute]
        public string XSectionName;
        [XmlAttribute]
        public string BuildFormName;
        public Distance CumulativeDist;
        public ObveDex.Mobile.DBManager.XSection XSection;
    }
}

namespace ObveDex.Mobile.DBManager
{
    /// <summary>平面線形の入力方法</summary>
    public enum HorizontalMethod
    {
        IpCoord,
        IpAngleDist,
        BearingDist,
        Element,
        BpBcBc2Ep = BearingDist,
        StBc2Ep = Element,
    }

    public enum DirectionType { right, left }

    public enum IPType { normal, hairpin }

    public enum SlopeType { none, PercentWidth, RateHeight, WidthHeight, Width2D, WidthRate }

    public enum LocationType { none, Left, Center, Right }

    /// <summary>現場 (一つの現場のデータ)</summary>
    [XmlRoot("Job")]
    public class DataCenter
    {
        [XmlAttribute]
        public string JobName = "";
        [XmlAttribute]
        public string RoadName = "";
        public XSectType XSectType = new XSectType();
        public List<SurveyCoordinate> Points = new List<SurveyCoordinate>();
        public CenterLineInputData CenterLine = new CenterLineInputData();
        public List<IntermediatePnt> IntermediatePnts = new List<IntermediatePnt>();
        public List<Brake> Brakes = new List<Brake>();
        public List<PVIPnt> PVIPnts = new List<PVIPnt>();
        public List<XSectionData> XSections = new List<XSectionData>();

        /// <summary>開いている現場</summary>
        public static DataCenter Current;

        /// <summary>現場ファイルを読む</summary>
        public static DataCenter Load(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                return (DataCenter)new XmlSerializer(typeof(DataCenter)).Deserialize(stream);
            }
        }
    }

    /// <summary>横断形状</summary>
    public class XSectType
    {
        [XmlAttribute]
        public string Name = "";
    }

    /// <summary>座標点</summary>
    public class SurveyCoordinate
    {
        [XmlAttribute]
        public string PointName;
        [XmlAttribute]
        public string PointCode;
        /// <summary>点種 (1 基準点, 2 水準点, 4/16 要素点, 8 IP点, 32 観測点, 64 杭打設点, 256 計算点)</summary>
        [XmlAttribute]
        public int Type;
        public Coordinate Coordinate;
    }

    /// <summary>縦断 PVI 点</summary>
    public class PVIPnt
    {
        public enum LineType { straight, curve }

        [XmlAttribute]
        public string PointName;
        [XmlAttribute]
        public LineType PVILineType;
        public Distance CumulativeDist;
        public Distance PH;
        public Distance VCL;
        public Distance VCR;
        public Distance FrontSlope;
        public Distance RearSlope;

        public static List<PVIPnt> GetPVIPntList(DataCenter dc)
        {
            return new List<PVIPnt>(dc.PVIPnts);
        }
    }

    /// <summary>中心線の確定間隔点</summary>
    public class IntermediatePnt
    {
        [XmlAttribute]
        public string PoinName;
        public Distance CumulativeDist;
        public Coordinate CoordValue;
        public Angle TangentAngle;

        public static List<IntermediatePnt> GetIntermediatePntList(DataCenter dc)
        {
            return new List<IntermediatePnt>(dc.IntermediatePnts);
        }
    }

    /// <summary>ブレーキ (測点の不連続)</summary>
    public class Brake
    {
        [XmlAttribute]
        public string AfterName;
        public Distance CumulativeDist;

        public static List<Brake> GetBrakeList(DataCenter dc)
        {
            return new List<Brake>(dc.Brakes);
        }
    }

    /// <summary>平面線形の入力データ</summary>
    public class CenterLineInputData
    {
        [XmlAttribute]
        public HorizontalMethod Method;
        public List<GmElement> GmElementList = new List<GmElement>();
        public List<IPPnt> IPList = new List<IPPnt>();

        public static CenterLineInputData GetCenterLineInputData(DataCenter dc)
        {
            foreach (GmElement element in dc.CenterLine.GmElementList)
            {
                element.RefIP = dc.CenterLine.IPList.Find(ip => ip.PointName == element.RefIPName);
            }
            return dc.CenterLine;
        }
    }

    /// <summary>線形要素</summary>
    public class GmElement
    {
        internal ElementType LineType;
        [XmlAttribute("LineType")]
        public string LineTypeName
        {
            get { return LineType.ToString(); }
            set { LineType = (ElementType)Enum.Parse(typeof(ElementType), value); }
        }
        public SurveyCoordinate EndPnt;
        public DirectionType? Direction;
        public Distance R1;
        public Distance R2;
        public Distance Length;
        public double A;
        public Angle TangentAngle;
        /// <summary>要素が属する IP の点名</summary>
        [XmlAttribute]
        public string RefIPName;
        [XmlIgnore]
        public IPPnt RefIP;
    }

    /// <summary>IP 点</summary>
    public class IPPnt
    {
        [XmlAttribute]
        public string PointName;
        public Coordinate CoordValue;
        public double? A1;
        public double? A2;
        public Distance R;
        public IPType IPType;
        public Angle IA;
        public Distance Distance;
        public DirectionType? Direction;
    }

    /// <summary>横断の中心</summary>
    public class XSection
    {
        public ComposedPoint CenterComposedPoint;
        public Coordinate CenterCoordinate;
        /// <summary>横断の構成要素</summary>
        public List<XSectionLineInfo> Lines = new List<XSectionLineInfo>();
    }

    /// <summary>構成点</summary>
    public class ComposedPoint
    {
        [XmlAttribute]
        public string Code;
        public Distance CLLength;
        public Distance Height;
    }

    /// <summary>横断の構成要素</summary>
    public class XSectionLineElement
    {
        public ComposedPoint ComposedPoint;
        [XmlAttribute]
        public SlopeType SlopeType;
        [XmlAttribute]
        public LocationType LocationType;
        [XmlAttribute]
        public int LineNo;
    }

    /// <summary>横断の構成要素 (幅・高さ・勾配)</summary>
    public class XSectionLineInfo : XSectionLineElement
    {
        public Distance LineWidth;
        public Distance Height;
        public double SlopeRatio;
        public double Slope;
    }
}
