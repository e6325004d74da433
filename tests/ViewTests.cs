using Xunit;

namespace BelvoLin.Tests
{
    public class ViewTests
    {
        [Fact]
        public void PrintViewHidesAAndBAndShowsCOnTableSheetsOnly()
        {
            var host = new Host();
            host.Run("ribbon Print View");
            var wb = host.Saved();
            foreach (string s in new[] { "Sheet1", "Sheet2" })
            {
                Assert.True(wb.Worksheet(s).Column(1).IsHidden);
                Assert.True(wb.Worksheet(s).Column(2).IsHidden);
                Assert.False(wb.Worksheet(s).Column(3).IsHidden);
            }
            Assert.False(wb.Worksheet("Plain").Column(1).IsHidden);
        }
    }
}
