/*
 * The rows of the dropdown lists: each holds what its page shows (DisplayName) and what the page
 * takes back from the picked row.
 */
using AlvaLor.Database.Models;
using AlvaLor.PrilatixLogic;

namespace AlvaLor.ListViewModels
{
    public class PositionListViewCellModel
    {
        public string DisplayName { get; set; }
        public string ImagePath { get; set; }
        public int PositionId { get; set; }
    }

    public class CaseListViewCellModel
    {
        public string CaseId { get; set; }
        public gehaeuse Case { get; set; }
        public string DisplayName { get; set; }
    }

    public class CoolingDeviceListViewCellModel
    {
        public ArticleModelPHP ArticleModelPHP { get; set; }
        public string ArticleId { get; set; }
        public string DisplayName { get; set; }
        public double Power { get; set; }
    }

    public class AirAirDeviceListViewCellModel : CoolingDeviceListViewCellModel
    {
    }
}
