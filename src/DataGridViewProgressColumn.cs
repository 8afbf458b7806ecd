/*
 * A grid column that creates its cells from a DataGridViewProgressCell template.
 */
using System.Windows.Forms;

namespace TubeBox {
    public class DataGridViewProgressColumn : DataGridViewImageColumn {
        public DataGridViewProgressColumn() {
            CellTemplate = new DataGridViewProgressCell();
        }
    }
}
