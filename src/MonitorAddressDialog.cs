/*
 * Modal form that edits a working MonAddr copy. The caller passes a SymbolList, may seed values
 * with SetParameter before showing the form, and reads Result and GetParameter after it closes.
 * OnLoad fills the controls from the copy. Picking or leaving the symbol box looks up that
 * symbol's address and copies it into the address field when the symbol checkbox is ticked. OK
 * writes the controls back into the copy and sets Result to OK only if the address text parses.
 */
using System;
using System.Windows.Forms;

namespace MemMoni {
    public partial class MonitorAddressDialog : Form {
        /// <summary>
        /// Working copy: SetParameter copies field values in, so the caller's object is not
        /// modified, but GetParameter hands back this same instance.
        /// </summary>
        private MonAddr monParams = new MonAddr();
        private SymbolList symList = null;
        public DialogResult Result { get; set; }

        public MonitorAddressDialog(SymbolList symbol_list) {
            this.symList = symbol_list;
            this.monParams.Symbol = string.Empty;
            this.monParams.Address = 0;
            this.monParams.Size = 1;
            this.monParams.Comment = string.Empty;
            this.InitializeComponent();
            // Starts as Cancel, so closing the window any way other than OK reports a cancel.
            this.Result = DialogResult.Cancel;
        }

        public void SetParameter(MonAddr param) {
            // A null argument keeps the constructor defaults: empty symbol, address 0, size 1 and
            // empty comment.
            if(param != null) {
                this.monParams.Symbol = param.Symbol;
                this.monParams.Address = param.Address;
                this.monParams.Size = param.Size;
                this.monParams.Comment = param.Comment;
            }
        }

        public MonAddr GetParameter() {
            return this.monParams;
        }

        private void OnLoad(object sender, EventArgs e) {
            if(string.IsNullOrEmpty(this.monParams.Symbol)) {
                this.checkUseSymbol.Checked = false;
            }
            else {
                this.checkUseSymbol.Checked = true;
            }

            this.listSymbol.Items.Clear();
            int selectedIndex = -1;
            for(int i = 0; i < this.symList.GetSymbolCount(); i++) {
                string symbol = this.symList.GetSymbolName(i);
                this.listSymbol.Items.Add(symbol);
                // Only matches when a symbol was stored, because the checkbox was set from whether
                // Symbol is empty.
                if(this.checkUseSymbol.Checked) {
                    if(string.Compare(symbol, this.monParams.Symbol) == 0) {
                        selectedIndex = i;
                    }
                }
            }
            // When there is no exact match, such as a stored name missing from the list, the text
            // is shown as typed. OK then saves it unchanged through the SelectedIndex -1 branch.
            if(selectedIndex >= 0) {
                this.listSymbol.SelectedIndex = selectedIndex;
            } else {
                this.listSymbol.Text = this.monParams.Symbol;
            }

            this.editAddress.Text = this.monParams.Address.ToString("X8");
            this.listSize.Items.Add("1");
            this.listSize.Items.Add("2");
            this.listSize.Items.Add("4");
            // Any stored size other than 1 or 2, such as 0 or 3, shows as 4, and OK then saves it
            // as 4.
            switch(this.monParams.Size) {
                case 1  : this.listSize.SelectedIndex = 0; break;
                case 2  : this.listSize.SelectedIndex = 1; break;
                default	: this.listSize.SelectedIndex = 2; break;
            }
            this.editComment.Text = this.monParams.Comment;

        }

        private void updateButton_Click(object sender, EventArgs e) {
            if(!string.IsNullOrEmpty(this.symbolAddress.Text)) {
                this.editAddress.Text = this.symbolAddress.Text;
            }
        }

        private void listSymbol_SelectedIndexChanged(object sender, EventArgs e) {
            int idx = this.listSymbol.SelectedIndex;
            // Guards against -1 (nothing selected) and indexes beyond the symbol list.
            if((idx >= 0)&&(idx < this.symList.GetSymbolCount())) {
                uint address = this.symList.GetSymbolAddress(idx);
                this.symbolAddress.Text = address.ToString("X8");
                if(this.checkUseSymbol.Checked) {
                    this.editAddress.Text = this.symbolAddress.Text;
                }
            }
        }

        /// <summary>
        /// Covers names typed into the box that select no list item; an unknown name leaves both
        /// address fields unchanged.
        /// </summary>
        private void listSymbol_Leave(object sender, EventArgs e) {
            string symbol = this.listSymbol.Text;
            if(!this.symList.IsValidSymbol(symbol)) {
                return;
            }
            uint address = this.symList.GetSymbolAddress(symbol);
            this.symbolAddress.Text = address.ToString("X8");
            if(this.checkUseSymbol.Checked) {
                this.editAddress.Text = this.symbolAddress.Text;
            }
        }

        private void okButton_Click(object sender, EventArgs e) {
            if(this.checkUseSymbol.Checked) {
                int idx = this.listSymbol.SelectedIndex;
                if(idx >= 0) {
                    // A selected entry is read back from the list by index; otherwise the typed
                    // text is kept even if it names no known symbol.
                    this.monParams.Symbol = this.symList.GetSymbolName(idx);
                } else {
                    this.monParams.Symbol = this.listSymbol.Text;
                }
            } else {
                this.monParams.Symbol = string.Empty;
            }

            if(string.IsNullOrEmpty(this.editAddress.Text)) {
                // An empty field means address 0 rather than an error.
                this.monParams.Address = 0;
            }
            else {
                try {
                    // Parsed as signed 32-bit then cast, so FFFFFFFF gives 0xFFFFFFFF; text that
                    // is not hex or exceeds 32 bits throws and keeps the dialog open.
                    this.monParams.Address = (uint)Convert.ToInt32(this.editAddress.Text, 16);
                }
                catch(Exception) {
                    return;
                }
            }

            // Index 2 and an unexpected -1 both map to size 4.
            switch(this.listSize.SelectedIndex) {
                case 0	: this.monParams.Size = 1; break;
                case 1  : this.monParams.Size = 2; break;
                default	: this.monParams.Size = 4; break;
            }

            this.monParams.Comment = this.editComment.Text;

            // Result is set before Close so a caller checking it after the dialog returns sees OK.
            this.Result = DialogResult.OK;
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e) {
            this.Result = DialogResult.Cancel;
            this.Close();
        }
    }
}
