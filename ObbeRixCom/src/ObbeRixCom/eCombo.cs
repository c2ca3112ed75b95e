/*
 * A drop-down list that pairs each shown text with a hidden key, filled from a "key:text;key:text"
 * string set through Lista. Callers read and set the selection by key through Chave. onSelClick
 * reports the key of each selection, whether the user made it or Chave did.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ObbeRixCom
{
    public partial class eCombo : ComboBox
    {
        public delegate void onSelClickEventHandler(object Sender, string Chave);

        public event onSelClickEventHandler onSelClick;

        private List<string> aChaves;
        private List<string> aTextos;
        private string mLista = "";
       
        public string Lista
        {
            get { return mLista; }
            set
            {
                mLista = value;
                initCombo();
            }
        }

        /// <summary>
        /// Returns the key at SelectedIndex, or an empty string when no list has been loaded.
        /// </summary>
        public string Chave
        {
            get
            {
                string ret = "";
                if (aChaves != null)
                {
                    if (aChaves.Count > 0)
                    {
                        ret = aChaves[this.SelectedIndex];
                    }
                }

                return ret;
            }
            set
            {
                // Looks for the first key equal to the value after trimming and ignoring case.
                // With no match the selection stays as it is and no event is raised.
                int idx = -1;

                if (aChaves != null)
                {
                    for (int l = 0; l < aChaves.Count; l++)
                    {
                        if (aChaves[l].Trim().ToLower().Equals(value.Trim().ToLower()))
                        {
                            idx = l;
                            break;
                        }
                    }
                }

                if (idx >= 0)
                {
                    try
                    {
                        // SelectedIndexChanged fires only when the index changes, and its handler
                        // raises onSelClick. When the index stays the same, the event is raised
                        // here instead, so each matched set notifies listeners once.
                        bool mudou = this.SelectedIndex != idx;
                        this.SelectedIndex = idx;
                        if (onSelClick != null && !mudou)
                        {
                            onSelClick(this, aChaves[idx]);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        public string Texto
        {
            get { return this.Text; }
        }

        public eCombo()
        {
            InitializeComponent();
            // DropDownList stops the user from typing text that has no key.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Rebuilds both lists from mLista. Entries without ':' are skipped, and only the first two
        /// ':'-separated parts are kept. For example, "A:Alpha;B:Beta" gives keys A and B with
        /// texts Alpha and Beta, then selects A. An empty result makes aChaves[0] throw, which is
        /// swallowed and leaves the combo empty.
        /// </summary>
        private void initCombo()
        {
            try
            {
                aChaves = new List<string>();
                aTextos = new List<string>();
                string[] iListaArr = mLista.Split(';');

                for (int i = 0; i < iListaArr.Length; i++)
                {
                    if (iListaArr[i].Contains(":"))
                    {
                        string[] l = iListaArr[i].Split(':');

                        aChaves.Add(l[0]);
                        aTextos.Add(l[1]);
                    }
                }

                Items.Clear();
                Items.AddRange(aTextos.ToArray());
                Chave = aChaves[0];
            }
            catch
            {
            }
                
        }

        private void eCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (onSelClick != null && SelectedIndex >= 0)
            {
                // Keys and items share indices, so SelectedIndex addresses both.
                onSelClick(this, aChaves[SelectedIndex]);
            }
        }
    }
}
