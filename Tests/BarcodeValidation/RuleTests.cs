/*
 * Checks the rules under the jobs: how model lines load, what a scan does when its model is
 * removed mid-job, and what the tape search returns.
 */
using Project;
using Xunit;

namespace Tests.BarcodeValidation
{
    /// <summary>Rules and branches the jobs rest on.</summary>
    public class RuleTests : Station
    {
        [Fact]
        public void ModelLineWithoutTape_LoadsAndItsTapesAreNg_ALineWithoutLotIsNotLoaded()
        {
            // Two model lines: LOT3 with no tapes, which loads, and ,TC with no lot, which does
            // not; any tape for LOT3 is then NG with an empty Ref.
            Start(models: "LOT3\n,TC");
            Assert.Single(Pub.mdm.dataSet.Model);
            ScanPair("LOT3", "TA");
            Assert.Equal(CResult.eResult.NG, Pub.Result.result);
            Assert.Equal("Barcode mismatch. Tape=TA,Ref=", Pub.Result.Memo);
        }

        [Fact]
        public void ModelRemovedBeforeTheTape_EndsNgAsUnregistered()
        {
            Start();
            Scan("LOT1");
            Assert.True(Pub.mdm.DeleteMcData("LOT1"));
            Scan("TA");
            WaitResult();
            Assert.Equal(CResult.eResult.NG, Pub.Result.result);
            Assert.Equal("This is not the registered LOT. (LOT1)", Pub.Result.Memo);
        }

        [Fact]
        public void TapeSearch_GivesTheLatestRecordedResultOfTheTape()
        {
            Start();
            ScanPair("LOT1", "TB");
            Assert.Equal(Project.Manager.DatabaseManager.eStripSearchResult.OK, Pub.dbm.FindStrip(Pub.dbm.Getfiles(System.DateTime.Now, System.DateTime.Now), "TB"));
        }
    }
}
