namespace LANNOLOR.TimeSeriesComparator.Data
{
    /// <summary>
    /// One row of the combination grid: an observed item paired with a simulated item. Item
    /// numbers and Index are 1-based.
    /// </summary>
    public class CombData
    {
        public CombData(string obsItem, string simItem, int obsItemNo, int simItemNo, int index, bool isUsed)
        {
            this.ObsItem = obsItem;
            this.SimItem = simItem;
            this.ObsItemNo = obsItemNo;
            this.SimItemNo = simItemNo;
            this.Index = index;
            this.isUsed = isUsed;
        }

        public string ObsItem { get; private set; }
        public string SimItem { get; private set; }
        public int ObsItemNo { get; private set; }
        public int SimItemNo { get; private set; }
        public int Index { get; private set; }
        public bool isUsed { get; private set; }
        public string ViewResult { get; set; }
    }
}
