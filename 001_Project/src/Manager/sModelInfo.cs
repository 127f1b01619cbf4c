/*
 * Holds a model's Group, QRCode with the integers QRx and QRy, Asset and Memo as one value type
 * that Clear resets.
 */
namespace Project.Manager
{
    public struct sModelInfo
    {
        public string Group;
        public string QRCode;
        public int QRx;
        public int QRy;
        public string Asset;
        public string Memo;


        /// <summary>
        /// Sets the strings to empty rather than the null a default struct holds, and both integers
        /// to zero.
        /// </summary>
        public void Clear()
        {
            Group = string.Empty;
            QRCode = string.Empty;
            QRx = 0;
            QRy = 0;
            Asset = string.Empty;
            Memo = string.Empty;
        }
    }
}
