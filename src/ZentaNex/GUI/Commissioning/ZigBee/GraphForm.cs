/*
 * Shows an image loaded from a file path or URL and lets the user save it to a file picked in a
 * save dialog. The designer-built layout fills the window with a centered picture box and places a
 * SAVE button over its top-left corner; the button writes whatever image the picture box currently
 * holds.
 */
namespace ZentaNex.GUI.Commissioning.ZigBee
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.IO;
    
    public class GraphForm : Form
    {
       private IContainer components;
       private PictureBox pictureBox1;
       private Button bSaveimg;

       public GraphForm()
       {
           InitializeComponent();
       }

       /// <summary>
       /// PictureBox.Load reads the image synchronously and replaces any earlier one.
       /// </summary>
       public void ShowMyImage(string fileToDisplay)
       {
           // Display the image in the form.
           pictureBox1.Load(fileToDisplay); 
       }

       private void bSaveimg_Click(object sender, EventArgs e)
       {
           SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
           saveFileDialog1.Filter = ".PNG files (*.PNG)|*.PNG";
           saveFileDialog1.FilterIndex = 2;
           saveFileDialog1.RestoreDirectory = true;
           saveFileDialog1.Title = "Save image of GRAPH";

           // Nothing is written if the user cancels the dialog.
           if (saveFileDialog1.ShowDialog() == DialogResult.OK)
           {
               FileInfo file = new FileInfo(saveFileDialog1.FileName);
               string direname = file.DirectoryName;
               string name = file.Name;
               string ruta = direname + "\\" + name;
        
               pictureBox1.Image.Save(ruta);
           }
       }

       protected override void Dispose(bool disposing)
       {
           if (disposing && (components != null))
           {
               components.Dispose();
           }
           base.Dispose(disposing);
       }

       /// <summary>
       /// The button is added to Controls before the docked picture box, so it stays in front of
       /// it.
       /// </summary>
       private void InitializeComponent()
       {
           ComponentResourceManager resources = new ComponentResourceManager(typeof(GraphForm));
           this.pictureBox1 = new PictureBox();
           this.bSaveimg = new Button();
           ((ISupportInitialize)(this.pictureBox1)).BeginInit();
           this.SuspendLayout();
           // 
           // pictureBox1
           // 
           this.pictureBox1.Dock = DockStyle.Fill;
           this.pictureBox1.Location = new Point(0, 0);
           this.pictureBox1.Name = "pictureBox1";
           this.pictureBox1.Size = new Size(581, 339);
           this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
           this.pictureBox1.TabIndex = 0;
           this.pictureBox1.TabStop = false;
           // 
           // bSaveimg
           // 
           this.bSaveimg.Location = new Point(0, 0);
           this.bSaveimg.Name = "bSaveimg";
           this.bSaveimg.Size = new Size(62, 36);
           this.bSaveimg.TabIndex = 1;
           this.bSaveimg.Text = "SAVE";
           this.bSaveimg.UseVisualStyleBackColor = true;
           this.bSaveimg.Click += new EventHandler(this.bSaveimg_Click);
           // 
           // GraphForm
           // 
           this.AutoScaleDimensions = new SizeF(6F, 13F);
           this.AutoScaleMode = AutoScaleMode.Font;
           this.ClientSize = new Size(581, 339);
           this.Controls.Add(this.bSaveimg);
           this.Controls.Add(this.pictureBox1);
           this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
           this.Name = "GraphForm";
           this.Text = "Graph";
           ((ISupportInitialize)(this.pictureBox1)).EndInit();
           this.ResumeLayout(false);
       }
    }
}
