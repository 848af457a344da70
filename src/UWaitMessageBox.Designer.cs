namespace Retail.DataLayer
{
    partial class UWaitMessageBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch
            {
            }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.picCenter = new System.Windows.Forms.PictureBox();
            this.picLeft = new System.Windows.Forms.PictureBox();
            this.picGif = new System.Windows.Forms.PictureBox();
            this.picRight = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCenter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGif)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRight)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 145F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Controls.Add(this.picRight, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.picLeft, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(403, 70);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.picGif);
            this.panel2.Controls.Add(this.lblMessage);
            this.panel2.Controls.Add(this.picCenter);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(145, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(248, 70);
            this.panel2.TabIndex = 5;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(172)))), ((int)(((byte)(201)))));
            this.lblMessage.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblMessage.ForeColor = System.Drawing.Color.White;
            this.lblMessage.Location = new System.Drawing.Point(3, 29);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(44, 12);
            this.lblMessage.TabIndex = 3;
            this.lblMessage.Text = "label1";
            // 
            // picCenter
            // 
            this.picCenter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picCenter.Location = new System.Drawing.Point(0, 0);
            this.picCenter.Name = "picCenter";
            this.picCenter.Size = new System.Drawing.Size(248, 70);
            this.picCenter.TabIndex = 0;
            this.picCenter.TabStop = false;
            // 
            // picLeft
            // 
            this.picLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picLeft.Location = new System.Drawing.Point(0, 0);
            this.picLeft.Margin = new System.Windows.Forms.Padding(0);
            this.picLeft.Name = "picLeft";
            this.picLeft.Size = new System.Drawing.Size(145, 70);
            this.picLeft.TabIndex = 4;
            this.picLeft.TabStop = false;
            // 
            // picGif
            // 
            this.picGif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picGif.BackColor = System.Drawing.Color.Transparent;
            this.picGif.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picGif.Location = new System.Drawing.Point(188, 5);
            this.picGif.Name = "picGif";
            this.picGif.Size = new System.Drawing.Size(60, 60);
            this.picGif.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picGif.TabIndex = 4;
            this.picGif.TabStop = false;
            // 
            // picRight
            // 
            this.picRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picRight.Location = new System.Drawing.Point(393, 0);
            this.picRight.Margin = new System.Windows.Forms.Padding(0);
            this.picRight.Name = "picRight";
            this.picRight.Size = new System.Drawing.Size(10, 70);
            this.picRight.TabIndex = 6;
            this.picRight.TabStop = false;
            // 
            // UWaitMessageBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(403, 70);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 70);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(0, 70);
            this.Name = "UWaitMessageBox";
            this.Opacity = 0.8D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCenter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGif)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRight)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox picLeft;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.PictureBox picCenter;
        private System.Windows.Forms.PictureBox picGif;
        private System.Windows.Forms.PictureBox picRight;
    }
}
