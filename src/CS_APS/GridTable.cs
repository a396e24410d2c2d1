/*
 * A value type that keeps a column's width, title, cell type and a one-byte parameter id, all set
 * together by its constructor.
 */
using System;

namespace CS_APS
{
    public struct GridTable
    {
        public int width;
        public string title;
        public EnumGridCtrlType celltype;
        public Byte paramid;

        public GridTable(int nWidth, string strTitle, EnumGridCtrlType CellType, Byte ParamId)
        {
            width = nWidth;
            title = strTitle;
            celltype = CellType;
            paramid = ParamId;
        }
    }
}
