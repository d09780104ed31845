using DevExpress.XtraReports.UI;

namespace ObdaRia
{
    /// <summary>
    /// The empty free-form report. It has only the three bands of a new report and takes its
    /// design from the layout loaded into it: a .repx file (Dizaynlar\Eadisyon.repx) or the bytes
    /// stored in ReportsLayout. The callers give it the data source and member.
    /// </summary>
    public class XtraReportBosSerbestRapor : XtraReport
    {
        private TopMarginBand TopMargin;
        private DetailBand Detail;
        private BottomMarginBand BottomMargin;

        public XtraReportBosSerbestRapor()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.TopMargin = new TopMarginBand();
            this.Detail = new DetailBand();
            this.BottomMargin = new BottomMarginBand();
            this.TopMargin.Name = "TopMargin";
            this.Detail.Name = "Detail";
            this.BottomMargin.Name = "BottomMargin";
            this.Bands.AddRange(new Band[] { this.TopMargin, this.Detail, this.BottomMargin });
        }
    }
}
