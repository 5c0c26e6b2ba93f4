/*
 * Provides four preset message box templates. Each is built lazily on first access and then shared
 * by every later caller through a static field. A preset fixes the button set, the kind that picks
 * the icon, and a gradient brush. Image stays null because no preset uses the Sample kind. Each
 * brush's gradient is laid out over a rectangle the size of the primary screen's working area at
 * angle zero, so it runs left to right.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Valtevik.Forms
{
	/// <summary>
	/// A plain data carrier read by ShowTemplated; Image matters only when Type is Sample.
	/// </summary>
	public class ValtevikMsgBoxTemplate
	{
		public ValtevikMsgBoxButtons Buttons;
		public ValtevikMsgBoxTypes Type;
		public Image Image;
		public Brush Brush;
	}


	//вот эти два класса можно пихать один в другой, но зачем?)
	public class ValtevikMsgBoxTemplates
	{
        /// <summary>
        /// Read once when the class is initialized, so later screen changes do not resize the
        /// gradients.
        /// </summary>
        private static Rectangle rect_Brush = Screen.PrimaryScreen.WorkingArea;
        private static int int_GradientAngle=0;

        private static ValtevikMsgBoxTemplate _Message;
        public static ValtevikMsgBoxTemplate Message
        {
            get
            {
                // The preset is created only on first read and the same instance, brush included,
                // is returned afterwards, so changing one of its fields changes every later box of
                // this kind.
                if (_Message == null)
                {
                    _Message = new ValtevikMsgBoxTemplate();
                    _Message.Buttons = ValtevikMsgBoxButtons.OK;
                    _Message.Type = ValtevikMsgBoxTypes.Information;
                    // Both ends are LightGray, so this gradient paints a solid fill.
                    _Message.Brush = new LinearGradientBrush(rect_Brush, Color.LightGray, Color.LightGray, int_GradientAngle);
                }
                return _Message;
            }
        }

        private static ValtevikMsgBoxTemplate _Confirmation;
        public static ValtevikMsgBoxTemplate Confirmation
        {
            get
            {
                if (_Confirmation == null)
                {
                    _Confirmation = new ValtevikMsgBoxTemplate();
                    _Confirmation.Buttons = ValtevikMsgBoxButtons.YesNO;
                    _Confirmation.Type = ValtevikMsgBoxTypes.Confirmation;
                    _Confirmation.Brush = new LinearGradientBrush(rect_Brush, Color.AliceBlue, Color.LightSkyBlue, int_GradientAngle);
                }
                return _Confirmation;
            }
        }

        private static ValtevikMsgBoxTemplate _Warning;
        public static ValtevikMsgBoxTemplate Warning
        {
            get
            {
                if (_Warning == null)
                {
                    _Warning = new ValtevikMsgBoxTemplate();
                    _Warning.Buttons = ValtevikMsgBoxButtons.OK;
                    _Warning.Type = ValtevikMsgBoxTypes.Warning;
                    _Warning.Brush = new LinearGradientBrush(rect_Brush, Color.MistyRose, Color.LightCoral, int_GradientAngle);
                }
                return _Warning;
            }
        }

        private static ValtevikMsgBoxTemplate _Error;
        public static ValtevikMsgBoxTemplate Error
        {
            get
            {
                if (_Error == null)
                {
                    _Error = new ValtevikMsgBoxTemplate();
                    _Error.Buttons = ValtevikMsgBoxButtons.OK;
                    _Error.Type = ValtevikMsgBoxTypes.Error;
                    _Error.Brush = new LinearGradientBrush(rect_Brush, Color.BlanchedAlmond, Color.DeepPink, int_GradientAngle);
                }
                return _Error;
            }
        }

	}

}
