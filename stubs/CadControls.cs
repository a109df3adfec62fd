// スタンドイン: ObveDex Mobile ホストの CAD ビュー (ObveDex.Mobile.Cad.BaseCadControl, CadLayer と
// ObveDex.Mobile.App.RoadCadControl, XSectionCadControl)。CAD システムそのものではなく、描かれた線と点を
// 背景色の上に描くだけの簡単な図面表示: 既定では全体をコントロールに合わせ、ZoomWindow / ZoomOut で表示範囲を変える。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.Cad
{
    /// <summary>CAD のレイヤ</summary>
    public class CadLayer
    {
        public string Name;
    }

    /// <summary>地図の表示設定</summary>
    public class MapProperty
    {
        public bool Visible;
    }

    /// <summary>CAD ビュー</summary>
    public class BaseCadControl : UserControl
    {
        private const double FitMargin = 0.05;

        /// <summary>線 (図面座標 m、y が上)</summary>
        private readonly List<PointF[]> m_Lines = new List<PointF[]>();
        /// <summary>点と点名</summary>
        private readonly List<KeyValuePair<PointF, string>> m_Points = new List<KeyValuePair<PointF, string>>();
        private readonly MapProperty m_MapProperty = new MapProperty();
        private double m_Rotation;
        /// <summary>1ピクセルあたりの長さ (m)。0 は全体表示</summary>
        private double m_Scale;
        private PointF m_Center;

        public BaseCadControl()
        {
            BackgroundColor = Color.White;
        }

        public Color AzimuthLineColor { get; set; }
        public Color BackgroundColor { get; set; }
        public Color ScaleLineColor { get; set; }
        public bool ShowScale { get; set; }
        public bool VisiblePrintFlag { get; set; }
        public bool VisiblePrint_PointName { get; set; }
        public bool VisiblePrint_Scale { get; set; }

        /// <summary>
        /// 表示をビットマップに写す。解像度のないビットマップ (Mono の new Bitmap(w, h)) には
        /// Windows と同じく画面の解像度を付ける (印刷縮尺の計算が使う)
        /// </summary>
        public new void DrawToBitmap(Bitmap bitmap, Rectangle targetBounds)
        {
            if (bitmap.HorizontalResolution <= 0)
            {
                bitmap.SetResolution(DPITool.DPI, DPITool.DPI);
            }
            base.DrawToBitmap(bitmap, targetBounds);
        }

        public MapProperty GetMapPropery()
        {
            return m_MapProperty;
        }

        /// <summary>全図形を消す (表示は全体表示に戻る)</summary>
        public void DeleteEntityAll()
        {
            m_Lines.Clear();
            m_Points.Clear();
            m_Scale = 0;
            Invalidate();
        }

        protected void AddLine(params PointF[] points)
        {
            m_Lines.Add(points);
            m_Scale = 0;
        }

        protected void AddPoint(PointF point, string name)
        {
            m_Points.Add(new KeyValuePair<PointF, string>(point, name));
            m_Scale = 0;
        }

        /// <summary>表示を回転する (度、反時計回り)</summary>
        protected void SetViewRotation(double degree)
        {
            m_Rotation = degree;
            m_Scale = 0;
        }

        /// <summary>1ピクセルが表す長さ (m)</summary>
        public double GetCurrentScale()
        {
            return m_Scale > 0 ? m_Scale : FitScale();
        }

        /// <summary>ピクセルの矩形 (topLeft～bottomRight) をコントロール全体に表示する</summary>
        public void ZoomWindow(Point topLeft, Point bottomRight)
        {
            double scale = GetCurrentScale();
            PointF center = ToView(new PointF((topLeft.X + bottomRight.X) / 2f, (topLeft.Y + bottomRight.Y) / 2f));
            double ratio = Math.Max(
                Math.Abs(bottomRight.X - topLeft.X) / (double)ClientSize.Width,
                Math.Abs(bottomRight.Y - topLeft.Y) / (double)ClientSize.Height);
            if (ratio <= 0)
            {
                return;
            }
            m_Center = center;
            m_Scale = scale * ratio;
            Invalidate();
        }

        /// <summary>percent % 縮小する (1ピクセルが 1/(1-percent/100) 倍の長さを表す)</summary>
        public void ZoomOut(int percent)
        {
            if (percent <= 0 || percent >= 100)
            {
                return;
            }
            double scale = GetCurrentScale();
            m_Center = ViewCenter();
            m_Scale = scale / (1 - percent / 100.0);
            Invalidate();
        }

        private IEnumerable<PointF> AllPoints()
        {
            return m_Lines.SelectMany(line => line).Concat(m_Points.Select(p => p.Key)).Select(Rotate);
        }

        private PointF Rotate(PointF p)
        {
            double rad = m_Rotation * Math.PI / 180.0;
            return new PointF(
                (float)(p.X * Math.Cos(rad) - p.Y * Math.Sin(rad)),
                (float)(p.X * Math.Sin(rad) + p.Y * Math.Cos(rad)));
        }

        private RectangleF Extent()
        {
            var points = AllPoints().ToList();
            if (points.Count == 0)
            {
                return RectangleF.Empty;
            }
            float minX = points.Min(p => p.X), maxX = points.Max(p => p.X);
            float minY = points.Min(p => p.Y), maxY = points.Max(p => p.Y);
            return RectangleF.FromLTRB(minX, minY, maxX, maxY);
        }

        private double FitScale()
        {
            RectangleF extent = Extent();
            if (ClientSize.Width <= 0 || ClientSize.Height <= 0 || (extent.Width <= 0 && extent.Height <= 0))
            {
                return 0;
            }
            return Math.Max(extent.Width / ClientSize.Width, extent.Height / ClientSize.Height) / (1 - 2 * FitMargin);
        }

        private PointF ViewCenter()
        {
            if (m_Scale > 0)
            {
                return m_Center;
            }
            RectangleF extent = Extent();
            return new PointF(extent.X + extent.Width / 2, extent.Y + extent.Height / 2);
        }

        /// <summary>ピクセル位置 → 回転後の図面座標</summary>
        private PointF ToView(PointF pixel)
        {
            double scale = GetCurrentScale();
            PointF center = ViewCenter();
            return new PointF(
                (float)(center.X + (pixel.X - ClientSize.Width / 2.0) * scale),
                (float)(center.Y - (pixel.Y - ClientSize.Height / 2.0) * scale));
        }

        /// <summary>図面座標 → ピクセル位置</summary>
        private PointF ToPixel(PointF world)
        {
            double scale = GetCurrentScale();
            PointF center = ViewCenter();
            PointF p = Rotate(world);
            return new PointF(
                (float)(ClientSize.Width / 2.0 + (p.X - center.X) / scale),
                (float)(ClientSize.Height / 2.0 - (p.Y - center.Y) / scale));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var background = new SolidBrush(BackgroundColor))
            {
                e.Graphics.FillRectangle(background, ClientRectangle);
            }
            if (GetCurrentScale() <= 0)
            {
                return;
            }
            using (var pen = new Pen(Color.Black, 1))
            {
                foreach (PointF[] line in m_Lines)
                {
                    if (line.Length > 1)
                    {
                        e.Graphics.DrawLines(pen, line.Select(ToPixel).ToArray());
                    }
                }
                foreach (var point in m_Points)
                {
                    PointF p = ToPixel(point.Key);
                    e.Graphics.DrawEllipse(pen, p.X - 3, p.Y - 3, 6, 6);
                    if (VisiblePrint_PointName)
                    {
                        e.Graphics.DrawString(point.Value, Font, Brushes.Black, p.X + 4, p.Y - 14);
                    }
                }
            }
        }
    }
}

namespace ObveDex.Mobile.App
{
    /// <summary>路線の平面図 (中心線・横断位置・座標点)</summary>
    public class RoadCadControl : BaseCadControl
    {
        private readonly CadLayer[] m_Layers =
        {
            new CadLayer { Name = "CenterLine" },
            new CadLayer { Name = "XSection" },
            new CadLayer { Name = "CoordinateIP" },
        };

        public bool VisiblePrint_XSection { get; set; }
        public bool VisiblePrint_Coord { get; set; }
        public bool VisiblePrint_Azimuth { get; set; }
        public bool VisiblePrint_CenterLine { get; set; }
        public bool VisiblePrint_MaxCircle { get; set; }
        public bool VisibleCenterLine { get; set; }
        public bool VisibleXSectionAllForPrint { get; set; }

        public void SetRotation(double rotation)
        {
            SetViewRotation(rotation);
        }

        public CadLayer[] GetCadLayers()
        {
            return m_Layers;
        }

        private static PointF ToWorld(Coordinate coordinate)
        {
            return new PointF((float)coordinate.E.Value, (float)coordinate.N.Value);
        }

        /// <summary>中心線 (確定間隔点を結ぶ)</summary>
        public void DrawCenterLine(DataCenter dc)
        {
            var points = IntermediatePnt.GetIntermediatePntList(dc).Select(p => ToWorld(p.CoordValue)).ToArray();
            if (points.Length > 1)
            {
                AddLine(points);
            }
        }

        /// <summary>各横断の中心に中心線と直交する短い線</summary>
        public void DrawXSectionAllEx(DataCenter dc)
        {
            const double HalfLength = 5.0;
            List<IntermediatePnt> intermediates = IntermediatePnt.GetIntermediatePntList(dc);
            foreach (XSectionData xsection in dc.XSections)
            {
                PointF center = ToWorld(xsection.XSection.CenterCoordinate);
                IntermediatePnt nearest = intermediates
                    .OrderBy(p => Math.Abs((double)p.CumulativeDist - (double)xsection.CumulativeDist))
                    .FirstOrDefault();
                // 接線方向 (北から時計回り) に直交する向き
                double rad = (nearest == null ? 0 : nearest.TangentAngle.Degree) * Math.PI / 180.0;
                var normal = new PointF((float)(Math.Cos(rad) * HalfLength), (float)(-Math.Sin(rad) * HalfLength));
                AddLine(new PointF(center.X - normal.X, center.Y - normal.Y), new PointF(center.X + normal.X, center.Y + normal.Y));
            }
        }

        /// <summary>点の記号と点名</summary>
        public void DrawPoint_Print(Coordinate coordinate, string name, int color, CadLayer layer)
        {
            AddPoint(ToWorld(coordinate), name);
        }
    }

    /// <summary>横断図</summary>
    public class XSectionCadControl : BaseCadControl
    {
        public int InfoInterval { get; set; }
        public Point InfoLineLocation { get; set; }
        public Size InfoLineSize { get; set; }
        public Point InfoPointLocation { get; set; }
        public bool LabelXSectionVisible { get; set; }

        /// <summary>横断の形状を中心から左右へ、構成要素を LineNo 順に描く</summary>
        public void SetupData(XSection xsection, bool showInfo, bool fit)
        {
            DeleteEntityAll();
            foreach (LocationType side in new[] { LocationType.Left, LocationType.Right })
            {
                int sign = side == LocationType.Left ? -1 : 1;
                var shape = new List<PointF> { new PointF(0, 0) };
                double x = 0, y = 0;
                foreach (XSectionLineInfo line in xsection.Lines.Where(l => l.LocationType == side).OrderBy(l => l.LineNo))
                {
                    double width = line.LineWidth.HasValue ? line.LineWidth.Value : 0;
                    double height = line.Height.HasValue ? line.Height.Value : 0;
                    switch (line.SlopeType)
                    {
                        case SlopeType.PercentWidth:
                            height = width * line.Slope / 100.0;
                            break;
                        case SlopeType.RateHeight:
                            width = Math.Abs(height) * line.SlopeRatio;
                            break;
                        case SlopeType.WidthRate:
                            height = line.SlopeRatio == 0 ? 0 : width / line.SlopeRatio;
                            break;
                        case SlopeType.Width2D:
                            height = 0;
                            break;
                    }
                    x += width;
                    y += height;
                    shape.Add(new PointF((float)(sign * x), (float)y));
                }
                AddLine(shape.ToArray());
            }
            AddPoint(new PointF(0, 0), xsection.CenterComposedPoint == null ? "" : xsection.CenterComposedPoint.Code);
            Invalidate();
        }
    }
}
