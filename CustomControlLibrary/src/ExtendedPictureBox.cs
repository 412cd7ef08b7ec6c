/*
 * A PictureBox that also holds two extra images and two extra background images as
 * designer-visible, bindable properties. The setters only store the reference; they do not
 * invalidate the control, and nothing in this class draws these images.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace CustomControlLibrary
{
    public class ExtendedPictureBox : PictureBox
    {
        /// <summary>
        /// Created in the constructor and disposed in Dispose(true).
        /// </summary>
        private IContainer components;
        private Image image2, image3;
        private Image bimage2, bimage3;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public ExtendedPictureBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null default tells the designer to treat an unset image as the default and not
        /// serialize it.
        /// </summary>
        [Bindable(true), Category("Appearance"), DefaultValue((string)null), Localizable(true), DisplayName("Image2")]
        public Image Image2
        {
            get { return image2;}
            set{ image2 = value;}
        }
        [Bindable(true), Category("Appearance"), DefaultValue((string)null), Localizable(true), DisplayName("Image3")]
        public Image Image3
        {
            get { return image3;}
            set{ image3 = value;}
	    }

        [Bindable(true), Category("Appearance"), DefaultValue((string)null), Localizable(true), DisplayName("BackgroundImage2")]
        public Image BackgroundImage2
        {
          get { return bimage2;}
          set{ bimage2 = value;}
	    }

        [Bindable(true), Category("Appearance"), DefaultValue((string)null), Localizable(true), DisplayName("BackgroundImage3")]
        public Image BackgroundImage3
        {
          get { return bimage3;}
		  set{  bimage3 = value;}
	    }

    }
}
