using System.Collections.Generic;
using System.IO;
using System.Linq;
using CatCommon;
using CatCommon.SelectionData;
using Xunit;

namespace CatSuite.Tests
{
    public class SelectionDataTests
    {
        [Fact]
        public void WrittenSelectionsReadBackUnchanged()
        {
            // Selections.xml lives in the user's data folder: keep any existing file.
            string szFolder = FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData);
            string szFile = Path.Combine(szFolder, "Selections.xml");
            Directory.CreateDirectory(szFolder);
            byte[] saved = File.Exists(szFile) ? File.ReadAllBytes(szFile) : null;
            try
            {
                var first = new Selection { SerialNumber = "10/123456" };
                first.Dates.AddRange(new[] { "01/02/23", "25/12/23" });
                var second = new Selection { SerialNumber = "10/654321" };
                second.Dates.Add("31/01/24");
                SelectionData.Write(new List<Selection> { first, second });

                var read = new List<Selection>();
                SelectionData.Read(ref read);

                Assert.Equal(new[] { "10/123456", "10/654321" }, read.Select(s => s.SerialNumber));
                Assert.Equal(first.Dates, read[0].Dates);
                Assert.Equal(second.Dates, read[1].Dates);
            }
            finally
            {
                if (saved != null) File.WriteAllBytes(szFile, saved);
                else File.Delete(szFile);
            }
        }
    }
}
