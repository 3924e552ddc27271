/*
 * Opens the window through FormDriver and checks its title, its icon and the headers of the first
 * seven grid columns in order.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VSTWrapperBuilder.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheWindowOpensWithItsTitleIconAndGrid()
        {
            using (var driver = new FormDriver())
            {
                Assert.Equal("VSTWrapperBuilder 32 bits", driver.Form.Text);
                Assert.NotNull(driver.Form.Icon);
                var grid = driver.Field<DataGridView>("dataGridView1");
                // Folder, Old and Surround come before the scanned values.
                Assert.Equal(new[] { "Folder", "Old", "Surround", "Name", "Id", "Inputs", "Outputs" },
                    new[] { 0, 1, 2, 3, 4, 5, 6 }.Select(i => grid.Columns[i].HeaderText));
            }
        }
    }
}
