namespace IxteRen
{
    partial class MovieExplorer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MovieExplorer));
            this._List = new System.Windows.Forms.ListView();
            this.Movie = new System.Windows.Forms.ColumnHeader();
            this.Rating = new System.Windows.Forms.ColumnHeader();
            this.Description = new System.Windows.Forms.ColumnHeader();
            this.Filename = new System.Windows.Forms.ColumnHeader();
            this._MenuStrip = new System.Windows.Forms.MenuStrip();
            this._MenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this._MenuItemRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this._MenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this._StatusStrip = new System.Windows.Forms.StatusStrip();
            this._StatusItemLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this._StatusItemProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this._FolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this._StatusItemProgressText = new System.Windows.Forms.ToolStripStatusLabel();
            this._MenuStrip.SuspendLayout();
            this._StatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _List
            // 
            this._List.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this._List.AllowColumnReorder = true;
            this._List.CheckBoxes = true;
            this._List.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Movie,
            this.Rating,
            this.Description,
            this.Filename});
            this._List.Dock = System.Windows.Forms.DockStyle.Fill;
            this._List.FullRowSelect = true;
            this._List.GridLines = true;
            this._List.Location = new System.Drawing.Point(0, 24);
            this._List.Name = "_List";
            this._List.Size = new System.Drawing.Size(998, 583);
            this._List.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this._List.TabIndex = 0;
            this._List.UseCompatibleStateImageBehavior = false;
            this._List.View = System.Windows.Forms.View.Details;
            this._List.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this._List_ColumnClick);
            // 
            // Movie
            // 
            this.Movie.Text = "Movie";
            this.Movie.Width = 257;
            // 
            // Rating
            // 
            this.Rating.Text = "Rating";
            this.Rating.Width = 140;
            // 
            // Description
            // 
            this.Description.Text = "Description";
            this.Description.Width = 512;
            // 
            // Filename
            // 
            this.Filename.Text = "Filename";
            this.Filename.Width = 79;
            // 
            // _MenuStrip
            // 
            this._MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._MenuItemOpen,
            this._MenuItemRefresh,
            this._MenuItemCopy});
            this._MenuStrip.Location = new System.Drawing.Point(0, 0);
            this._MenuStrip.Name = "_MenuStrip";
            this._MenuStrip.Size = new System.Drawing.Size(998, 24);
            this._MenuStrip.TabIndex = 1;
            this._MenuStrip.Text = "menuStrip1";
            // 
            // _MenuItemOpen
            // 
            this._MenuItemOpen.Name = "_MenuItemOpen";
            this._MenuItemOpen.Size = new System.Drawing.Size(48, 20);
            this._MenuItemOpen.Text = "Open";
            this._MenuItemOpen.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // _MenuItemRefresh
            // 
            this._MenuItemRefresh.Name = "_MenuItemRefresh";
            this._MenuItemRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this._MenuItemRefresh.Size = new System.Drawing.Size(58, 20);
            this._MenuItemRefresh.Text = "Refresh";
            this._MenuItemRefresh.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // _MenuItemCopy
            // 
            this._MenuItemCopy.Name = "_MenuItemCopy";
            this._MenuItemCopy.Size = new System.Drawing.Size(47, 20);
            this._MenuItemCopy.Text = "Copy";
            this._MenuItemCopy.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // _StatusStrip
            // 
            this._StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._StatusItemLabel,
            this._StatusItemProgressBar,
            this._StatusItemProgressText});
            this._StatusStrip.Location = new System.Drawing.Point(0, 585);
            this._StatusStrip.Name = "_StatusStrip";
            this._StatusStrip.Size = new System.Drawing.Size(998, 22);
            this._StatusStrip.TabIndex = 2;
            this._StatusStrip.Text = "statusStrip1";
            // 
            // _StatusItemLabel
            // 
            this._StatusItemLabel.AutoSize = false;
            this._StatusItemLabel.Name = "_StatusItemLabel";
            this._StatusItemLabel.Size = new System.Drawing.Size(500, 17);
            this._StatusItemLabel.Text = "Ready";
            this._StatusItemLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _StatusItemProgressBar
            // 
            this._StatusItemProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._StatusItemProgressBar.Name = "_StatusItemProgressBar";
            this._StatusItemProgressBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._StatusItemProgressBar.Size = new System.Drawing.Size(400, 16);
            this._StatusItemProgressBar.Visible = false;
            // 
            // _StatusItemProgressText
            // 
            this._StatusItemProgressText.Name = "_StatusItemProgressText";
            this._StatusItemProgressText.Size = new System.Drawing.Size(0, 17);
            // 
            // MovieExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(998, 607);
            this.Controls.Add(this._StatusStrip);
            this.Controls.Add(this._List);
            this.Controls.Add(this._MenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this._MenuStrip;
            this.Name = "MovieExplorer";
            this.Text = "Movie Explorer";
            this.Load += new System.EventHandler(this.MovieExplorer_Load);
            this._MenuStrip.ResumeLayout(false);
            this._MenuStrip.PerformLayout();
            this._StatusStrip.ResumeLayout(false);
            this._StatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView _List;
        private System.Windows.Forms.ColumnHeader Movie;
        private System.Windows.Forms.ColumnHeader Rating;
        private System.Windows.Forms.MenuStrip _MenuStrip;
        private System.Windows.Forms.ToolStripMenuItem _MenuItemRefresh;
        private System.Windows.Forms.ColumnHeader Description;
        private System.Windows.Forms.ToolStripMenuItem _MenuItemOpen;
        private System.Windows.Forms.StatusStrip _StatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel _StatusItemLabel;
        private System.Windows.Forms.FolderBrowserDialog _FolderBrowser;
        private System.Windows.Forms.ToolStripProgressBar _StatusItemProgressBar;
        private System.Windows.Forms.ColumnHeader Filename;
        private System.Windows.Forms.ToolStripMenuItem _MenuItemCopy;
        private System.Windows.Forms.ToolStripStatusLabel _StatusItemProgressText;
    }
}
