/*
 * Loads a colour index and two text lines for each of seven buttons, numbered 0 to 6, from
 * App.DAUtil and exposes them as bindable properties. Each colour index becomes a GIF image name.
 * The constructor reads everything once. ReloadButtonsCommand later re-reads colours and texts for
 * buttons 1 to 6 only, so button 0 keeps what the constructor gave it. Every property has a
 * private setter that goes through SetProperty from ViewModelBase, so only this class changes the
 * values. Index 1 maps to green, 2 to yellow and 3 to red, and any other index leaves the image as
 * it was.
 */
using Xamarin.Forms;
using System.Windows.Input;

namespace AndonApp
{
    /// <summary>
    /// Per-button state lives in separate numbered fields and properties, not in a collection.
    /// Adding or removing a button therefore means editing the field list, the constructor, the
    /// command body and the property region together.
    /// </summary>
    class ButtonViewModel : ViewModelBase
    {
        #region State

        /// <summary>
        /// Colour index read from App.DAUtil for each button; the switches below match only 1, 2 or
        /// 3. Button 0's index is read only in the constructor, while 1 to 6 are read again each
        /// time ReloadButtonsCommand runs.
        /// </summary>
        private int button0IndexColor;
        private int button1IndexColor;
        private int button2IndexColor;
        private int button3IndexColor;
        private int button4IndexColor;
        private int button5IndexColor;
        private int button6IndexColor;

        /// <summary>
        /// Button 0's image is kept as a file-name string rather than an ImageSource, and it has no
        /// pressed image. It stays null when its index is not 1, 2 or 3.
        /// </summary>
        private string buttonColor0;
        /// <summary>
        /// Normal image for buttons 1 to 6, created with ImageSource.FromFile from the GIF of the
        /// chosen colour.
        /// </summary>
        private ImageSource buttonColor1;
        private ImageSource buttonColor2;
        private ImageSource buttonColor3;
        private ImageSource buttonColor4;
        private ImageSource buttonColor5;
        private ImageSource buttonColor6;
        /// <summary>
        /// Pressed image for buttons 1 to 6, the _CLICK variant of the same colour. Each switch
        /// case sets it together with the normal image, so a matched case keeps the pair in one
        /// colour.
        /// </summary>
        private ImageSource buttonColor1Active;
        private ImageSource buttonColor2Active;
        private ImageSource buttonColor3Active;
        private ImageSource buttonColor4Active;
        private ImageSource buttonColor5Active;
        private ImageSource buttonColor6Active;

        /// <summary>
        /// First, small text line per button. Button 0 gets it from the indexed GetButtonTextL1(0),
        /// and buttons 1 to 6 from their own getters.
        /// </summary>
        private string buttonTextL1Small0;
        private string buttonTextL1Small1;
        private string buttonTextL1Small2;
        private string buttonTextL1Small3;
        private string buttonTextL1Small4;
        private string buttonTextL1Small5;
        private string buttonTextL1Small6;

        /// <summary>
        /// Second, big text line per button, read from App.DAUtil in the same way as the first
        /// line.
        /// </summary>
        private string buttonTextL2Big0;
        private string buttonTextL2Big1;
        private string buttonTextL2Big2;
        private string buttonTextL2Big3;
        private string buttonTextL2Big4;
        private string buttonTextL2Big5;
        private string buttonTextL2Big6;

        #endregion

        // Constructor
        public ButtonViewModel()
        {
            
            // Button 0 is read through the indexed DAUtil methods with 0 as the argument, while
            // buttons 1 to 6 use per-button methods further down.
            ButtonTextL1Small0 = App.DAUtil.GetButtonTextL1(0);
            ButtonTextL2Big0 = App.DAUtil.GetButtonTextL2(0);

            // Only this constructor reads button 0's colour; the reload command never refreshes
            // it.
            button0IndexColor = App.DAUtil.GetButtonColor(0);

            // Chooses button 0's image name from its index. For example, an index of 2 gives
            // "YellowBT.gif". A value outside 1 to 3 matches no case, so ButtonColor0 stays null.
            switch (button0IndexColor)
            {
                case 1:
                    buttonColor0 = "GreenBT.gif";
                    ButtonColor0 = buttonColor0;
                    break;
                case 2:
                    buttonColor0 = "YellowBT.gif";
                    ButtonColor0 = buttonColor0;
                    break;
                case 3:
                    buttonColor0 = "RedBT.gif";
                    ButtonColor0 = buttonColor0;
                    break;
            }

            // All six indexes are read before any image is chosen, because the switches below read
            // only these fields.
            button1IndexColor = App.DAUtil.GetButton1Color();
            button2IndexColor = App.DAUtil.GetButton2Color();
            button3IndexColor = App.DAUtil.GetButton3Color();
            button4IndexColor = App.DAUtil.GetButton4Color();
            button5IndexColor = App.DAUtil.GetButton5Color();
            button6IndexColor = App.DAUtil.GetButton6Color();

            // Gives buttons 1 to 6 a starting image through Xamarin.Forms' implicit conversion
            // from string to ImageSource. A button whose index matches no case below keeps this
            // value, and its pressed image stays null.
            ButtonColor1 = "";
            ButtonColor2 = "";
            ButtonColor3 = "";
            ButtonColor4 = "";
            ButtonColor5 = "";
            ButtonColor6 = "";

            // Example: if GetButton1Color returns 3, ButtonColor1 becomes RedBT.gif and
            // ButtonColor1Active becomes RedBT_CLICK.gif.
            switch (button1IndexColor)
            {
                case 1:
                    buttonColor1 = ImageSource.FromFile("GreenBT.gif");
                    buttonColor1Active = ImageSource.FromFile("GreenBT_CLICK.gif");
                    ButtonColor1 = buttonColor1;
                    ButtonColor1Active = buttonColor1Active;
                    break;
                case 2:
                    buttonColor1 = ImageSource.FromFile("YellowBT.gif");
                    buttonColor1Active = ImageSource.FromFile("YellowBT_CLICK.gif");
                    ButtonColor1 = buttonColor1;
                    ButtonColor1Active = buttonColor1Active;
                    break;
                case 3:
                    buttonColor1 = ImageSource.FromFile("RedBT.gif");
                    buttonColor1Active = ImageSource.FromFile("RedBT_CLICK.gif");
                    ButtonColor1 = buttonColor1;
                    ButtonColor1Active = buttonColor1Active;
                    break;
            }

            // Same mapping for button 2. For example, index 1 gives GreenBT.gif and
            // GreenBT_CLICK.gif.
            switch (button2IndexColor)
            {
                case 1:
                    buttonColor2 = ImageSource.FromFile("GreenBT.gif");
                    buttonColor2Active = ImageSource.FromFile("GreenBT_CLICK.gif");
                    ButtonColor2 = buttonColor2;
                    ButtonColor2Active = buttonColor2Active;
                    break;
                case 2:
                    buttonColor2 = ImageSource.FromFile("YellowBT.gif");
                    buttonColor2Active = ImageSource.FromFile("YellowBT_CLICK.gif");
                    ButtonColor2 = buttonColor2;
                    ButtonColor2Active = buttonColor2Active;
                    break;
                case 3:
                    buttonColor2 = ImageSource.FromFile("RedBT.gif");
                    buttonColor2Active = ImageSource.FromFile("RedBT_CLICK.gif");
                    ButtonColor2 = buttonColor2;
                    ButtonColor2Active = buttonColor2Active;
                    break;
            }

            // Same mapping for button 3, driven by the index read from GetButton3Color.
            switch (button3IndexColor)
            {
                case 1:
                    buttonColor3 = ImageSource.FromFile("GreenBT.gif");
                    buttonColor3Active = ImageSource.FromFile("GreenBT_CLICK.gif");
                    ButtonColor3 = buttonColor3;
                    ButtonColor3Active = buttonColor3Active;
                    break;
                case 2:
                    buttonColor3 = ImageSource.FromFile("YellowBT.gif");
                    buttonColor3Active = ImageSource.FromFile("YellowBT_CLICK.gif");
                    ButtonColor3 = buttonColor3;
                    ButtonColor3Active = buttonColor3Active;
                    break;
                case 3:
                    buttonColor3 = ImageSource.FromFile("RedBT.gif");
                    buttonColor3Active = ImageSource.FromFile("RedBT_CLICK.gif");
                    ButtonColor3 = buttonColor3;
                    ButtonColor3Active = buttonColor3Active;
                    break;
            }

            // Same mapping for button 4. An index of 0 or 4 hits no case and keeps the starting
            // image.
            switch (button4IndexColor)
            {
                case 1:
                    buttonColor4 = ImageSource.FromFile("GreenBT.gif");
                    buttonColor4Active = ImageSource.FromFile("GreenBT_CLICK.gif");
                    ButtonColor4 = buttonColor4;
                    ButtonColor4Active = buttonColor4Active;
                    break;
                case 2:
                    buttonColor4 = ImageSource.FromFile("YellowBT.gif");
                    buttonColor4Active = ImageSource.FromFile("YellowBT_CLICK.gif");
                    ButtonColor4 = buttonColor4;
                    ButtonColor4Active = buttonColor4Active;
                    break;
                case 3:
                    buttonColor4 = ImageSource.FromFile("RedBT.gif");
                    buttonColor4Active = ImageSource.FromFile("RedBT_CLICK.gif");
                    ButtonColor4 = buttonColor4;
                    ButtonColor4Active = buttonColor4Active;
                    break;
            }

            // Same mapping for button 5, driven by the index read from GetButton5Color.
            switch (button5IndexColor)
            {
                case 1:
                    buttonColor5 = ImageSource.FromFile("GreenBT.gif");
                    buttonColor5Active = ImageSource.FromFile("GreenBT_CLICK.gif");
                    ButtonColor5 = buttonColor5;
                    ButtonColor5Active = buttonColor5Active;
                    break;
                case 2:
                    buttonColor5 = ImageSource.FromFile("YellowBT.gif");
                    buttonColor5Active = ImageSource.FromFile("YellowBT_CLICK.gif");
                    ButtonColor5 = buttonColor5;
                    ButtonColor5Active = buttonColor5Active;
                    break;
                case 3:
                    buttonColor5 = ImageSource.FromFile("RedBT.gif");
                    buttonColor5Active = ImageSource.FromFile("RedBT_CLICK.gif");
                    ButtonColor5 = buttonColor5;
                    ButtonColor5Active = buttonColor5Active;
                    break;

            }

            // Same mapping for button 6, the last one handled in the constructor.
            switch (button6IndexColor)
            {
                case 1:
                    buttonColor6 = ImageSource.FromFile("GreenBT.gif");
                    buttonColor6Active = ImageSource.FromFile("GreenBT_CLICK.gif");
                    ButtonColor6 = buttonColor6;
                    ButtonColor6Active = buttonColor6Active;
                    break;
                case 2:
                    buttonColor6 = ImageSource.FromFile("YellowBT.gif");
                    buttonColor6Active = ImageSource.FromFile("YellowBT_CLICK.gif");
                    ButtonColor6 = buttonColor6;
                    ButtonColor6Active = buttonColor6Active;
                    break;
                case 3:
                    buttonColor6 = ImageSource.FromFile("RedBT.gif");
                    buttonColor6Active = ImageSource.FromFile("RedBT_CLICK.gif");
                    ButtonColor6 = buttonColor6;
                    ButtonColor6Active = buttonColor6Active;
                    break;
            }

            // Reads the first text line of buttons 1 to 6. ReloadButtonsCommand later overwrites
            // these values with fresh reads.
            ButtonTextL1Small1 = App.DAUtil.GetButton1TextL1();
            ButtonTextL1Small2 = App.DAUtil.GetButton2TextL1();
            ButtonTextL1Small3 = App.DAUtil.GetButton3TextL1();
            ButtonTextL1Small4 = App.DAUtil.GetButton4TextL1();
            ButtonTextL1Small5 = App.DAUtil.GetButton5TextL1();
            ButtonTextL1Small6 = App.DAUtil.GetButton6TextL1();

            // Reads the second text line of buttons 1 to 6 through the per-button getters.
            ButtonTextL2Big1 = App.DAUtil.GetButton1TextL2();
            ButtonTextL2Big2 = App.DAUtil.GetButton2TextL2();
            ButtonTextL2Big3 = App.DAUtil.GetButton3TextL2();
            ButtonTextL2Big4 = App.DAUtil.GetButton4TextL2();
            ButtonTextL2Big5 = App.DAUtil.GetButton5TextL2();
            ButtonTextL2Big6 = App.DAUtil.GetButton6TextL2();

            // Built once here and exposed as ReloadButtonsCommand. Each run re-reads colours and
            // both text lines for buttons 1 to 6 from App.DAUtil and pushes them through the
            // property setters. Button 0's colour and texts are not touched.
            ReloadButtonsCommand = new Command(() =>
            {
                // Replaces the indexes stored by the constructor, so the switches below act on the
                // current data.
                button1IndexColor = App.DAUtil.GetButton1Color();
                button2IndexColor = App.DAUtil.GetButton2Color();
                button3IndexColor = App.DAUtil.GetButton3Color();
                button4IndexColor = App.DAUtil.GetButton4Color();
                button5IndexColor = App.DAUtil.GetButton5Color();
                button6IndexColor = App.DAUtil.GetButton6Color();

                // Unlike the constructor, this assigns the properties directly and the backing
                // fields change only through SetProperty. An index outside 1 to 3 leaves both
                // images of button 1 as they were before this run.
                switch (button1IndexColor)
                {
                    case 1:
                        ButtonColor1 = ImageSource.FromFile("GreenBT.gif");
                        ButtonColor1Active = ImageSource.FromFile("GreenBT_CLICK.gif");
                        break;
                    case 2:
                        ButtonColor1 = ImageSource.FromFile("YellowBT.gif");
                        ButtonColor1Active = ImageSource.FromFile("YellowBT_CLICK.gif");
                        break;
                    case 3:
                        ButtonColor1 = ImageSource.FromFile("RedBT.gif");
                        ButtonColor1Active = ImageSource.FromFile("RedBT_CLICK.gif");
                        break;
                }
                
                // Button 2 follows the same rule, so an unmatched index keeps its previous pair of
                // images.
                switch (button2IndexColor)
                {
                    case 1:
                        ButtonColor2 = ImageSource.FromFile("GreenBT.gif");
                        ButtonColor2Active = ImageSource.FromFile("GreenBT_CLICK.gif");
                        break;
                    case 2:
                        ButtonColor2 = ImageSource.FromFile("YellowBT.gif");
                        ButtonColor2Active = ImageSource.FromFile("YellowBT_CLICK.gif");
                        break;
                    case 3:
                        ButtonColor2 = ImageSource.FromFile("RedBT.gif");
                        ButtonColor2Active = ImageSource.FromFile("RedBT_CLICK.gif");
                        break;
                }

                // Button 3: index 2 gives YellowBT.gif for the normal image and YellowBT_CLICK.gif
                // for the pressed one.
                switch (button3IndexColor)
                {
                    case 1:
                        ButtonColor3 = ImageSource.FromFile("GreenBT.gif");
                        ButtonColor3Active = ImageSource.FromFile("GreenBT_CLICK.gif");
                        break;
                    case 2:
                        ButtonColor3 = ImageSource.FromFile("YellowBT.gif");
                        ButtonColor3Active = ImageSource.FromFile("YellowBT_CLICK.gif");
                        break;
                    case 3:
                        ButtonColor3 = ImageSource.FromFile("RedBT.gif");
                        ButtonColor3Active = ImageSource.FromFile("RedBT_CLICK.gif");
                        break;
                }

                // Button 4 is refreshed the same way, with a new ImageSource created on every run.
                switch (button4IndexColor)
                {
                    case 1:
                        ButtonColor4 = ImageSource.FromFile("GreenBT.gif");
                        ButtonColor4Active = ImageSource.FromFile("GreenBT_CLICK.gif");
                        break;
                    case 2:
                        ButtonColor4 = ImageSource.FromFile("YellowBT.gif");
                        ButtonColor4Active = ImageSource.FromFile("YellowBT_CLICK.gif");
                        break;
                    case 3:
                        ButtonColor4 = ImageSource.FromFile("RedBT.gif");
                        ButtonColor4Active = ImageSource.FromFile("RedBT_CLICK.gif");
                        break;
                }

                // Button 5 is refreshed the same way.
                switch (button5IndexColor)
                {
                    case 1:
                        ButtonColor5 = ImageSource.FromFile("GreenBT.gif");
                        ButtonColor5Active = ImageSource.FromFile("GreenBT_CLICK.gif");
                        break;
                    case 2:
                        ButtonColor5 = ImageSource.FromFile("YellowBT.gif");
                        ButtonColor5Active = ImageSource.FromFile("YellowBT_CLICK.gif");
                        break;
                    case 3:
                        ButtonColor5 = ImageSource.FromFile("RedBT.gif");
                        ButtonColor5Active = ImageSource.FromFile("RedBT_CLICK.gif");
                        break;
                }

                // Button 6 is refreshed the same way, after which the texts are read.
                switch (button6IndexColor)
                {
                    case 1:
                        ButtonColor6 = ImageSource.FromFile("GreenBT.gif");
                        ButtonColor6Active = ImageSource.FromFile("GreenBT_CLICK.gif");
                        break;
                    case 2:
                        ButtonColor6 = ImageSource.FromFile("YellowBT.gif");
                        ButtonColor6Active = ImageSource.FromFile("YellowBT_CLICK.gif");
                        break;
                    case 3:
                        ButtonColor6 = ImageSource.FromFile("RedBT.gif");
                        ButtonColor6Active = ImageSource.FromFile("RedBT_CLICK.gif");
                        break;
                }

                // Texts are refreshed for buttons 1 to 6 on every run, whether or not their colour
                // changed.
                ButtonTextL1Small1 = App.DAUtil.GetButton1TextL1();
                ButtonTextL1Small2 = App.DAUtil.GetButton2TextL1();
                ButtonTextL1Small3 = App.DAUtil.GetButton3TextL1();
                ButtonTextL1Small4 = App.DAUtil.GetButton4TextL1();
                ButtonTextL1Small5 = App.DAUtil.GetButton5TextL1();
                ButtonTextL1Small6 = App.DAUtil.GetButton6TextL1();

                // Second text lines follow the first ones, using the per-button getters as in the
                // constructor.
                ButtonTextL2Big1 = App.DAUtil.GetButton1TextL2();
                ButtonTextL2Big2 = App.DAUtil.GetButton2TextL2();
                ButtonTextL2Big3 = App.DAUtil.GetButton3TextL2();
                ButtonTextL2Big4 = App.DAUtil.GetButton4TextL2();
                ButtonTextL2Big5 = App.DAUtil.GetButton5TextL2();
                ButtonTextL2Big6 = App.DAUtil.GetButton6TextL2();

            });
        }

        #region Public Members

        /// <summary>
        /// A string file name such as "GreenBT.gif", not an ImageSource, so anything bound to it
        /// receives the name itself.
        /// </summary>
        public string ButtonColor0
        {
            get { return buttonColor0; }
            // The name string passed to SetProperty matches the property name, so renaming the
            // property means updating this string too.
            private set { SetProperty(ref buttonColor0, value, "ButtonColor0"); }
        }

        /// <summary>
        /// Normal image for button 1, set by both the constructor and ReloadButtonsCommand.
        /// </summary>
        public ImageSource ButtonColor1
        {
            get { return buttonColor1; }
            private set { SetProperty(ref buttonColor1, value, "ButtonColor1"); }
        }

        public ImageSource ButtonColor2
        {
            get { return buttonColor2; }
            private set { SetProperty(ref buttonColor2, value, "ButtonColor2"); }
        }

        public ImageSource ButtonColor3
        {
            get { return buttonColor3; }
            private set { SetProperty(ref buttonColor3, value, "ButtonColor3"); }
        }

        public ImageSource ButtonColor4
        {
            get { return buttonColor4; }
            private set { SetProperty(ref buttonColor4, value, "ButtonColor4"); }
        }

        public ImageSource ButtonColor5
        {
            get { return buttonColor5; }
            private set { SetProperty(ref buttonColor5, value, "ButtonColor5"); }
        }

        public ImageSource ButtonColor6
        {
            get { return buttonColor6; }
            private set { SetProperty(ref buttonColor6, value, "ButtonColor6"); }
        }

        /// <summary>
        /// Pressed image for button 1. It is null until a switch case for index 1, 2 or 3 assigns
        /// it.
        /// </summary>
        public ImageSource ButtonColor1Active
        {
            get { return buttonColor1Active; }
            private set { SetProperty(ref buttonColor1Active, value, "ButtonColor1Active"); }
        }

        public ImageSource ButtonColor2Active
        {
            get { return buttonColor2Active; }
            private set { SetProperty(ref buttonColor2Active, value, "ButtonColor2Active"); }
        }

        public ImageSource ButtonColor3Active
        {
            get { return buttonColor3Active; }
            private set { SetProperty(ref buttonColor3Active, value, "ButtonColor3Active"); }
        }

        public ImageSource ButtonColor4Active
        {
            get { return buttonColor4Active; }
            private set { SetProperty(ref buttonColor4Active, value, "ButtonColor4Active"); }
        }

        public ImageSource ButtonColor5Active
        {
            get { return buttonColor5Active; }
            private set { SetProperty(ref buttonColor5Active, value, "ButtonColor5Active"); }
        }

        public ImageSource ButtonColor6Active
        {
            get { return buttonColor6Active; }
            private set { SetProperty(ref buttonColor6Active, value, "ButtonColor6Active"); }
        }

        /// <summary>
        /// Button 0's first text line is set only in the constructor.
        /// </summary>
        public string ButtonTextL1Small0
        {
            get { return buttonTextL1Small0; }
            private set { SetProperty(ref buttonTextL1Small0, value, "ButtonTextL1Small0"); }
        }

        /// <summary>
        /// First text line of button 1, refreshed by ReloadButtonsCommand.
        /// </summary>
        public string ButtonTextL1Small1
        {
            get { return buttonTextL1Small1; }
            private set { SetProperty(ref buttonTextL1Small1, value, "ButtonTextL1Small1"); }
        }

        public string ButtonTextL1Small2
        {
            get { return buttonTextL1Small2; }
            private set { SetProperty(ref buttonTextL1Small2, value, "ButtonTextL1Small2"); }
        }

        public string ButtonTextL1Small3
        {
            get { return buttonTextL1Small3; }
            private set { SetProperty(ref buttonTextL1Small3, value, "ButtonTextL1Small3"); }
        }

        public string ButtonTextL1Small4
        {
            get { return buttonTextL1Small4; }
            private set { SetProperty(ref buttonTextL1Small4, value, "ButtonTextL1Small4"); }
        }

        public string ButtonTextL1Small5
        {
            get { return buttonTextL1Small5; }
            private set { SetProperty(ref buttonTextL1Small5, value, "ButtonTextL1Small5"); }
        }

        public string ButtonTextL1Small6
        {
            get { return buttonTextL1Small6; }
            private set { SetProperty(ref buttonTextL1Small6, value, "ButtonTextL1Small6"); }
        }

        /// <summary>
        /// Button 0's second text line is set only in the constructor.
        /// </summary>
        public string ButtonTextL2Big0
        {
            get { return buttonTextL2Big0; }
            private set { SetProperty(ref buttonTextL2Big0, value, "ButtonTextL2Big0"); }
        }

        /// <summary>
        /// Second text line of button 1, refreshed by ReloadButtonsCommand.
        /// </summary>
        public string ButtonTextL2Big1
        {
            get { return buttonTextL2Big1; }
            private set { SetProperty(ref buttonTextL2Big1, value, "ButtonTextL2Big1"); }
        }

        public string ButtonTextL2Big2
        {
            get { return buttonTextL2Big2; }
            private set { SetProperty(ref buttonTextL2Big2, value, "ButtonTextL2Big2"); }
        }

        public string ButtonTextL2Big3
        {
            get { return buttonTextL2Big3; }
            private set { SetProperty(ref buttonTextL2Big3, value, "ButtonTextL2Big3"); }
        }

        public string ButtonTextL2Big4
        {
            get { return buttonTextL2Big4; }
            private set { SetProperty(ref buttonTextL2Big4, value, "ButtonTextL2Big4"); }
        }

        public string ButtonTextL2Big5
        {
            get { return buttonTextL2Big5; }
            private set { SetProperty(ref buttonTextL2Big5, value, "ButtonTextL2Big5"); }
        }

        public string ButtonTextL2Big6
        {
            get { return buttonTextL2Big6; }
            private set { SetProperty(ref buttonTextL2Big6, value, "ButtonTextL2Big6"); }
        }

        /// <summary>
        /// Assigned once in the constructor, and the private setter stops other code from replacing
        /// it.
        /// </summary>
        public ICommand ReloadButtonsCommand { get; private set; }

        #endregion
    }

}
