/*
 * Holds one report's settings as public fields, starting at -1, empty strings or false until
 * assigned.
 */
namespace cry_manage
{
    public class reportInfo
    {
        public int reportId = -1;
        public string reportName = "";
        public int reportClassId = -1;
        /// <summary>
        /// Range flags are never given an explicit initial value, so they start false.
        /// </summary>
        public bool isDateRange; 
        public bool isRvcRange;
        public int numberRangeType = -1;
        public bool isNumberRange;
        public string fileName = "";
        public int type = 0;   // 0 for CrystalReport, 1 for excel report
    }
}
