/*
 * A details-view ListView whose columns carry a name, type and format, and whose cells are set and
 * read by column name rather than by position. AppendColumn records each column in a map that
 * ignores case and adds its header. AddNewItem then builds an item with one named subitem per
 * column, plus a hidden "_value" subitem for each non-string column. setColumnValue writes both
 * the shown text and the raw value, and getColumnValue reads either back, converting the raw value
 * to its type. Items can carry a lowercase key for lookup, and icons are kept in an image list
 * this control owns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace ObbeRixCom
{
    public partial class eListView : ListView
    {
        /// <summary>
        /// Keyed by the lowercased, trimmed column name. Each value keeps the trimmed name that
        /// subitems are named after.
        /// </summary>
        private Dictionary<string, ListViewColumn> cols;

        /// <summary>
        /// Owned here; it is disposed and replaced whenever setItemIcon_ finds SmallImageList
        /// empty.
        /// </summary>
        private ImageList mSmallIcons;

        public eListView()
        {
            InitializeComponent();
            cols = new Dictionary<string, ListViewColumn>();
            View = View.Details;
            FullRowSelect = true;
        }

        public void AppendColumn(string Name, string Caption, int colSize, System.Windows.Forms.HorizontalAlignment colAlign, ColumnType colType, int colNumDec, string colFormatString)
        {
            AppendColumn(Name, Caption, colSize, colAlign, colType, colNumDec, colFormatString, false);
        }

        /// <summary>
        /// Adding a name that is already present, ignoring case, throws from Dictionary.Add. Append
        /// every column before adding items, because AddNewItem only creates subitems for the
        /// columns that exist at that time.
        /// </summary>
        public void AppendColumn(string Name, string Caption, int colSize, System.Windows.Forms.HorizontalAlignment colAlign, ColumnType colType, int colNumDec, string colFormatString, bool isKeyField)
        {
            ListViewColumn aC = new ListViewColumn();
            aC.colName = Name.Trim();
            aC.colCaption = Caption;
            aC.colSize = colSize;
            aC.colFormat = colFormatString;
            aC.colType = colType;
            aC.colNumDec = colNumDec;
            aC.isKeyField = isKeyField;

            cols.Add(Name.ToLower().Trim(), aC);

            ColumnHeader ch = new ColumnHeader();
            ch.Name = aC.colName;
            ch.Text = Caption;
            ch.Width = colSize;
            ch.TextAlign = colAlign;

            // Columns.Add returns the header's position. Position 0 is shown by the item's own
            // Text rather than by a subitem.
            aC.colColumnHeaderIndex = Columns.Add(ch);

        }

        public int AddNewItem()
        {
            return AddNewItem("");
        }

        /// <summary>
        /// Clears the selection, then adds an item that becomes the only selected one, and returns
        /// its index. For columns Nome (string, first), Data (date) and Valor (value), SubItems
        /// become 0 text, 1 Data, 2 Valor, 3 Data_value and 4 Valor_value. Slots 3 and 4 have no
        /// header, so they stay hidden.
        /// </summary>
        public int AddNewItem(string Key)
        {
            SelectedItems.Clear();
            ListViewItem aI = new ListViewItem();
            // Keys are lowercased and trimmed to match getItemIndex. An empty key leaves the item
            // unnamed, so it can only be reached by index.
            Key = Key.Trim().ToLower();
            if (!Key.Length.Equals(0))
            {
                aI.Name = Key;
            }
            foreach (ListViewColumn aC in cols.Values)
            {
                if (!aC.colColumnHeaderIndex.Equals(0))
                {
                    ListViewItem.ListViewSubItem si = new ListViewItem.ListViewSubItem();
                    si.Name = aC.colName;
                    aI.SubItems.Add(si);
                }
            }
            foreach (ListViewColumn aC in cols.Values)
            {
                if (!aC.colType.Equals(ColumnType.colString))
                {
                    ListViewItem.ListViewSubItem si = new ListViewItem.ListViewSubItem();
                    si.Name = string.Format("{0}_value", aC.colName);
                    aI.SubItems.Add(si);
                }
            }

            aI = this.Items.Add(aI);
            aI.Selected = true;
            aI.Checked = true;


            return aI.Index;
        }

        /// <summary>
        /// An unknown key is ignored.
        /// </summary>
        public void setColumnValue(string Key, string ColumnName, object value)
        {
            int itemIndex = getItemIndex(Key);
            if (itemIndex >= 0)
            {
                setColumnValue(itemIndex, ColumnName, value);
            }
        }

        /// <summary>
        /// A negative index means the first selected item, so an item must be selected. The column
        /// name is matched ignoring case, and an unknown name throws KeyNotFoundException.
        /// </summary>
        public void setColumnValue(int itemIndex, string ColumnName, object value)
        {
            ListViewItem aI;

            if (itemIndex < 0)
            {
                aI = this.SelectedItems[0];
            }
            else
            {
                aI = this.Items[itemIndex];
            }

            string sColumnNAme = ColumnName.Trim().ToLower();
            ListViewColumn aC = cols[sColumnNAme];
            string Texto = "";
            string Valor = "";

            if (!aC.colType.Equals(ColumnType.colString))
            {
                if (aC.colType.Equals(ColumnType.colDateTime))
                {
                    // Data
                    DateTime d = MainMod.drdatetime(value);
                    Texto = d.ToString(aC.colFormat);
                    // The raw form is fixed, so getColumnValue can parse it back whatever
                    // colFormat is.
                    Valor = d.ToString("yyyy-MM-ddTHH:mm:ss");
                }
                else if (aC.colType.Equals(ColumnType.colValor))
                {
                    // Valor
                    decimal d = MainMod.drdecimal(value);
                    // The shown text comes from MainMod.FDNum and the raw copy from
                    // MainMod.FDNum1, both with colNumDec decimals.
                    Texto = MainMod.FDNum((double)d, aC.colNumDec);
                    Valor = MainMod.FDNum1((double)d, aC.colNumDec);

                    Valor = MainMod.AlteraSepValorParaPonto(Valor);
                }
                else if (aC.colType.Equals(ColumnType.colDefValues))
                {
                    // The shown text is looked up by MainMod.eselChave using colFormat; the hidden
                    // subitem keeps the value itself.
                    Texto = MainMod.eselChave(value.ToString(), aC.colFormat);
                    Valor = value.ToString();
                }
            }
            else
            {
                // String columns have no hidden subitem, so this text is their only copy.
                Texto = value.ToString();
                Valor = value.ToString();
            }

            if (aC.colColumnHeaderIndex.Equals(0))
            {
                aI.Text = Texto;
            }
            else
            {
                aI.SubItems[aC.colName].Text = Texto;
            }

            if (!aC.colType.Equals(ColumnType.colString))
            {
                aI.SubItems[string.Format("{0}_value", aC.colName)].Text = Valor;
            }

        }

        /// <summary>
        /// Reads from the first selected item.
        /// </summary>
        public object getColumnValue(string ColumnName, bool ReturnTextValue)
        {
            return getColumnValue(-1, ColumnName, ReturnTextValue);
        }

        /// <summary>
        /// With ReturnTextValue true, any column returns its shown text. Otherwise dates come back
        /// as DateTime, values with colNumDec 0 as int and other values as decimal, defined-value
        /// columns as the raw string, and string columns as their text. Callers must therefore cast
        /// by column type.
        /// </summary>
        public object getColumnValue(int itemIndex, string ColumnName, bool ReturnTextValue)
        {
            ListViewItem aI;

            if (itemIndex < 0)
            {
                aI = this.SelectedItems[0];
            }
            else
            {
                aI = this.Items[itemIndex];
            }

            string sColumnNAme = ColumnName.Trim().ToLower();
            ListViewColumn aC = cols[sColumnNAme];
            string Texto = "";
            string Valor = "";

            if (aC.colColumnHeaderIndex.Equals(0))
            {
                Texto = aI.Text;
            }
            else
            {
                Texto = aI.SubItems[aC.colName].Text;
            }

            if (!aC.colType.Equals(ColumnType.colString))
            {
                Valor = aI.SubItems[string.Format("{0}_value", aC.colName)].Text;
            }

            if (!aC.colType.Equals(ColumnType.colString))
            {
                object ret = null;

                if (aC.colType.Equals(ColumnType.colDefValues))
                {
                    if (ReturnTextValue)
                    {
                        ret = Texto;
                    }
                    else
                    {
                        ret = Valor;
                    }
                }
                else if (aC.colType.Equals(ColumnType.colDateTime))
                {
                    if (ReturnTextValue)
                    {
                        ret = Texto;
                    }
                    else
                    {
                        ret = MainMod.drdatetime(Valor);
                    }
                }
                else if (aC.colType.Equals(ColumnType.colValor))
                {
                    if (ReturnTextValue)
                    {
                        ret = Texto;
                    }
                    else
                    {
                        if (aC.colNumDec.Equals(0))
                        {
                            ret = MainMod.drint(Valor);
                        }
                        else
                        {
                            ret = MainMod.drdecimal(Valor);
                        }
                    }
                }

                return ret;
            }
            else
            {
                return Texto;
            }

        }

        /// <summary>
        /// Função que retorna o indice do item pela chave
        /// </summary>
        /// <param name="key">Chave</param>
        /// <returns>o índice do item</returns>
        public int getItemIndex(string key)
        {
            int idx = -1;
            key = key.ToLower().Trim();
            if (Items.ContainsKey(key))
            {
                idx = Items[key].Index;
            }

            return idx;
        }

        /// <summary>
        /// Adiciona um item selecionado pela chave
        /// </summary>
        /// <param name="key">Chave</param>
        public void setSelectedItem(string key)
        {
            // An unknown key leaves the selection unchanged.
            key = key.ToLower().Trim();
            int idx = 0;
            if (Items.ContainsKey(key))
            {
                idx = Items[key].Index;
                setSelectedItem(idx);
            }
        }

        public void setSelectedItem(int idx)
        {
            // The earlier selection is cleared so that only this item is selected, then the list
            // scrolls to it.
            SelectedItems.Clear();
            Items[idx].Selected = true;
            Items[idx].EnsureVisible();
        }

        /// <summary>
        /// The item key also serves as the image key, so a new icon for the same item replaces the
        /// old one.
        /// </summary>
        public void setItemIcon(string key, Bitmap icon)
        {
            int idx = getItemIndex(key);
            setItemIcon_(idx, icon, key);
        }

        /// <summary>
        /// The image key is "K" plus the index; for example, 3 gives "K3".
        /// </summary>
        public void setImageIcon(int idx, Bitmap icon)
        {
            setItemIcon_(idx, icon, "");
        }

        private void setItemIcon_(int idx, Bitmap icon, string Key)
        {
            //para resolver o problema da tabela suja
            if (Items.Count.Equals(1))
            {
                // With a single item, the image list is dropped, so the block below disposes the
                // old ImageList and starts a new one, discarding icons left from earlier items.
                this.SmallImageList = null;
            }

            if (SmallImageList == null)
            {
                if (mSmallIcons != null)
                {
                    mSmallIcons.Dispose();
                }
                mSmallIcons = new ImageList();
                SmallImageList = mSmallIcons;
            }

            //caso não queira particularizar a chave com um KEY personalizado
            string KeyImage = "";
            if (Key.Trim().Length.Equals(0))
            {
                KeyImage = string.Format("K{0}", idx.ToString());
            }
            else
            {
                KeyImage = Key;
            }

            try
            {
                // Any image under the same key is removed first, so Add does not leave two entries
                // with one key. Errors here are ignored.
                mSmallIcons.Images.RemoveByKey(KeyImage);
            }
            catch
            {
            }

            mSmallIcons.Images.Add(KeyImage, icon);

            // idx must be a valid item index.
            ListViewItem aI = Items[idx];
            aI.ImageKey = KeyImage;
        }
    }

    /// <summary>
    /// Per-column settings that eListView uses to format and locate cells; colColumnHeaderIndex is
    /// set from the result of Columns.Add.
    /// </summary>
    class ListViewColumn
    {
        public string colName = "";
        public string colCaption = "";
        public int colSize = 0;
        public string colGostForOrder = "";
        public string colFormat = "";
        public ColumnType colType = ColumnType.colString;
        public int colNumDec = 0;
        //0 é col com imagem
        public int colColumnHeaderIndex = 0;

        public bool isKeyField = false;
    }



}
