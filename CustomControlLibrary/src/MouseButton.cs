/*
 * Defines two Button subclasses that hold four extra images. MouseButton swaps its displayed Image
 * as the pointer moves. Entering saves the current Image and shows Image2, pressing shows Image3,
 * releasing goes back to Image2, and leaving restores the saved Image. ExtendedButton keeps the
 * same four properties, but it has no mouse overrides and never displays them. Both classes create
 * an empty components container in their constructor and dispose it with the control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;


namespace CustomControlLibrary
{
    /// <summary>
    /// Button that shows Image2 while hovered and Image3 while pressed, restoring the original
    /// Image when the mouse leaves.
    /// </summary>
    public class MouseButton : System.Windows.Forms.Button
    {
        /// <summary>
        /// Shown on hover and after release; when it is null, the default, those states show no
        /// image.
        /// </summary>
        Image image2;
        Image image3;
        /// <summary>
        /// bimage2 and bimage3 are only returned by their getters; nothing in this class draws
        /// them.
        /// </summary>
        Image bimage2;
        Image bimage3;
        /// <summary>
        /// Set only in OnMouseEnter and read only in OnMouseLeave, so any Image assigned by other
        /// code while the pointer is over the button is overwritten on leave.
        /// </summary>
        Image savedImage;

        /// <summary>
        /// Created by InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public MouseButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With DefaultValue(null), the designer treats a null image as the default and does not
        /// serialize it.
        /// </summary>
        [DefaultValue(null),
        Category("Appearance"),
        Bindable(true),
        Description("Mouse Over Image"),
        Localizable(true),
        DisplayName("Image2")]
        public Image Image2
        {
            get
            {
                return image2;
            }
            set
            {
                image2 = value;
            }
        }
        [DefaultValue(null),
        Category("Appearance"),
        Bindable(true),
        Description("Mouse Down Image"),
        Localizable(true),
        DisplayName("Image3")]
        public Image Image3
        {
            get
            {
                return image3;
            }
            set
            {
                image3 = value;
            }
        }
        [DefaultValue(null),
        Category("Appearance"),
        Bindable(true),
        Description("Additional Image"),
        Localizable(true),
        DisplayName("BackgroundImage2")]
        public Image BackgroundImage2
        {
            get
            {
                return bimage2;
            }
            set
            {
                bimage2 = value;
            }
        }
        [DefaultValue(null),
        Category("Appearance"),
        Bindable(true),
        Description("Additional Image"),
        Localizable(true),
        DisplayName("BackgroundImage3")]
        public Image BackgroundImage3
        {
            get
            {
                return bimage3;
            }
            set
            {
                bimage3 = value;
            }
        }




        /// <summary>
        /// Saves the current image so OnMouseLeave can put it back. The base handler is not called,
        /// so MouseEnter subscribers get no event.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {

            savedImage = Image;
            Image = image2;
        }
        /// <summary>
        /// The base handler is not called here, so MouseLeave subscribers get no event. A button
        /// left while still pressed also gets the saved image back.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {

            Image = savedImage;
        }
        /// <summary>
        /// The base handlers are called in this and the next override, so MouseDown and MouseUp
        /// subscribers are raised.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Image = image3;
            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Releasing goes back to the hover image, since the pointer is still over the button.
            Image = image2;
            base.OnMouseUp(e);
        }
        /// <summary>
        /// The container is disposed only on an explicit Dispose, where disposing is true. The
        /// images assigned through the properties are not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The constructor calls this, so components is never null once construction finishes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }


    /// <summary>
    /// Button that only stores extra images; nothing here displays them.
    /// </summary>
    public class ExtendedButton : System.Windows.Forms.Button
    {
        /// <summary>
        /// Used only by Dispose, as in MouseButton.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Image image2;
        private Image image3;
        private Image bimage2;
        private Image bimage3;


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// ExtendedButton overrides no mouse handlers, so it behaves like a plain Button.
        /// </summary>
        public ExtendedButton()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The four properties below are plain storage, with no Description attribute, unlike those
        /// in MouseButton.
        /// </summary>
        [DefaultValue(null),
        Category("Appearance"),
        Localizable(true),
        Bindable(true),
        DisplayName("Image2")]
        public Image Image2
        {
            get
            {
                return image2;
            }
            set
            {
                image2 = value;
            }
        }
        [DefaultValue(null),
            Category("Appearance"),
        Localizable(true),
        Bindable(true),
        DisplayName("Image3")]
        public Image Image3
        {
            get
            {
                return image3;
            }
            set
            {
                image3 = value;
            }
        }
        [DefaultValue(null),
        Category("Appearance"),
        Localizable(true),
        Bindable(true),
        DisplayName("BackgroundImage2")]
        public Image BackgroundImage2
        {
            get
            {
                return bimage2;
            }
            set
            {
                bimage2 = value;
            }
        }
        [DefaultValue(null),
        Category("Appearance"),
        Localizable(true),
        Bindable(true),
        DisplayName("BackgroundImage3")]
        public Image BackgroundImage3
        {
            get
            {
                return bimage3;
            }
            set
            {
                bimage3 = value;
            }
        }




    }
}
