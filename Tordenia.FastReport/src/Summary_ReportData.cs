/*
 * Combines a customer load report and a CT ratio report into one summary. Both parts are stored as
 * given. Site data, comment, test date, technicians and system ID are copied from the customer
 * load part when it is present, and otherwise from the CT part. The CT part is then dereferenced,
 * so passing null for both parts throws.
 */
namespace Tordenia.FastReport.ReportData
{
    public class Summary_ReportData: Base_ReportData
    {

        /// <summary>
        /// Leaves both parts and all header fields unset.
        /// </summary>
        public Summary_ReportData()
        {
        }
        public Summary_ReportData(CustomerLoad_ReportData cusData, CTRatio_ReportData ctData)
        {
            if (cusData != null)
            {
                CustomerLoad_ReportData = cusData;
                CTRatio_ReportData = ctData;
                SiteData = cusData.SiteData;
                Comment = cusData.Comment;
                TestDate = cusData.TestDate;
                Tech1 = cusData.Tech1;
                Tech2 = cusData.Tech2;
                SystemID = cusData.SystemID;
            }
            else
            {
                CustomerLoad_ReportData = cusData;
                CTRatio_ReportData = ctData;
                SiteData = ctData.SiteData;
                Comment = ctData.Comment;
                TestDate = ctData.TestDate;
                Tech1 = ctData.Tech1;
                Tech2 = ctData.Tech2;
                SystemID = ctData.SystemID;
            }
        }
        public CustomerLoad_ReportData CustomerLoad_ReportData { get; set; }
        public CTRatio_ReportData CTRatio_ReportData { get; set; }
    }
}
