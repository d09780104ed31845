// Stand-in for DevExpress.XtraGauges.Win: a GaugeControl drawing its linear gauges as horizontal bars
// filled to the scale's Value between MinValue and MaxValue.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGauges.Win.Gauges.Linear;

namespace DevExpress.XtraGauges.Win.Gauges.Linear
{
    public class LinearScaleComponent : Component
    {
        float value;
        internal event EventHandler Changed;
        public string Name { get; set; }
        public float MinValue { get; set; }
        public float MaxValue { get; set; } = 100;
        public float Value { get => value; set { this.value = value; Changed?.Invoke(this, EventArgs.Empty); } }
    }

    /// <summary>
    /// This is an empty component in this stub, so range bars are never drawn, unlike DevExpress.
    /// </summary>
    public class LinearScaleRangeBarComponent : Component { }

    public class LinearGauge : Component
    {
        public string Name { get; set; }
        public Collection<LinearScaleComponent> Scales { get; } = new Collection<LinearScaleComponent>();
    }
}

namespace DevExpress.XtraGauges.Win
{
    public class GaugeControl : Control
    {
        public GaugeControl() { DoubleBuffered = true; }
        public Collection<LinearGauge> Gauges { get; } = new Collection<LinearGauge>();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int y = 4;
            foreach (var gauge in Gauges)
                foreach (var scale in gauge.Scales)
                {
                    var rect = new Rectangle(4, y, Width - 9, 18);
                    float span = scale.MaxValue - scale.MinValue;
                    float ratio = span <= 0 ? 0 : Math.Max(0, Math.Min(1, (scale.Value - scale.MinValue) / span));
                    e.Graphics.FillRectangle(SystemBrushes.ControlLight, rect);
                    // The red fill above 80% is a fixed colour rule of this stub. DevExpress draws
                    // the gauge from its configured elements instead.
                    e.Graphics.FillRectangle(ratio > 0.8f ? Brushes.IndianRed : Brushes.SeaGreen, rect.X, rect.Y, rect.Width * ratio, rect.Height);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, rect);
                    scale.Changed -= ScaleChanged;
                    scale.Changed += ScaleChanged;
                    y += 24;
                }
        }

        void ScaleChanged(object sender, EventArgs e) => Invalidate();
    }
}
