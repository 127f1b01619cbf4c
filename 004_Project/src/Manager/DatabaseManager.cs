namespace Project.Manager
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// The slot station's two members of the shared history store.
    /// </summary>
    public partial class DatabaseManager
    {
        /// <summary>
        /// Records one operation. slotIndex is 0-based; the row keeps the 1-based slot number that
        /// GetDatas is asked with.
        /// </summary>
        public void Add(Pub.eRunType runType, int slotIndex, string sid, string vlot, string vname, string itname, int qty, string userName, string userNo, bool autoFlush)
        {
            DataSet1.ResultDataRow dr = dt.NewResultDataRow();
            dr.Cmd = runType.ToString();
            dr.StartTime = DateTime.Now;
            dr.Slot = slotIndex + 1;
            dr.SID = sid;
            dr.VLot = vlot;
            dr.VName = vname;
            dr.Item = itname;
            dr.Qty = qty;
            dr.UserName = userName;
            dr.UserNo = userNo;
            Add(dr, autoFlush);
        }

        /// <summary>
        /// The rows of the given files that belong to slot number slotNo (1-based).
        /// </summary>
        public DataSet1.ResultDataDataTable GetDatas(List<FileInfo> files, int slotNo)
        {
            DataSet1.ResultDataDataTable rows = GetDatas(files);
            foreach (var r in rows.Where(t => t.Slot != slotNo).ToArray()) r.Delete();
            rows.AcceptChanges();
            return rows;
        }
    }
}
