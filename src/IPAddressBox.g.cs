#pragma warning disable 1591

namespace NationalInstruments.WIF.Utils {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    
    
    public partial class IPAddressBox : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.TextBox Byte1;
        
        internal System.Windows.Controls.Border Border1;
        
        internal System.Windows.Controls.TextBox Byte2;
        
        internal System.Windows.Controls.Border Border2;
        
        internal System.Windows.Controls.TextBox Byte3;
        
        internal System.Windows.Controls.Border Border3;
        
        internal System.Windows.Controls.TextBox Byte4;
        
        private bool _contentLoaded;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/NationalInstruments.WIF.Utils.IPAddressBox;component/IPAddressBox.xaml", System.UriKind.Relative));
            this.Byte1 = ((System.Windows.Controls.TextBox)(this.FindName("Byte1")));
            this.Border1 = ((System.Windows.Controls.Border)(this.FindName("Border1")));
            this.Byte2 = ((System.Windows.Controls.TextBox)(this.FindName("Byte2")));
            this.Border2 = ((System.Windows.Controls.Border)(this.FindName("Border2")));
            this.Byte3 = ((System.Windows.Controls.TextBox)(this.FindName("Byte3")));
            this.Border3 = ((System.Windows.Controls.Border)(this.FindName("Border3")));
            this.Byte4 = ((System.Windows.Controls.TextBox)(this.FindName("Byte4")));
        }
    }
}

#pragma warning restore 1591
