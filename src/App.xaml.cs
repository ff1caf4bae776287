using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AndonApp
{
    public partial class App : Application
    {
        //Create DataAccess object for access to DB
        static DataAccess dbUtils;

        /// <summary>
        /// Setting a page here means the app always has a MainPage, even when OnStart finds no
        /// saved login state.
        /// </summary>
        public App()
        {
            MainPage = new LoginPage();
        }

        /// <summary>
        /// Created on first access and reused for the rest of the process, so every seed save below
        /// goes through this one instance.
        /// </summary>
        public static DataAccess DAUtil
        {
            get
            {
                //Create DB communication object if not exists
                if (dbUtils == null)
                {
                    dbUtils = new DataAccess();
                }
                return dbUtils;
            }
        }

        /// <summary>
        /// Seeds the six standard buttons on every start, before the page is chosen, so they are
        /// saved before AlertPane can be built.
        /// </summary>
        protected override void OnStart()
        {
            // Handle when your app starts
            AndonButtons andb1 = new AndonButtons();
            // In each seeded button, ButtonEventId equals ButtonType and ButtonSectionId equals
            // Id. For example, button 4 has type 2, event 2 and section 4.
            andb1.Id = 1;
            // orden en que aparecen
            andb1.ButtonPosition = 1;
            // que tipo de boton
            andb1.ButtonType = 4;
            andb1.ButtonColor = 3;
            andb1.ButtonTextL1Small = "paro por";
            andb1.ButtonTextL2Big = "calidad";
            andb1.ButtonTextL3Small = "";
            //indicar que tipo de evento gestiona el boton
            andb1.ButtonEventId = 4;
            andb1.ButtonSectionId = 1;
            // Flags are 0 or 1. Here both are 0, so neither a staff stop nor a machine stop is
            // flagged for this button.
            andb1.ButtonImpliesStaffStop = 0;
            andb1.ButtonImpliesMachineStop = 0;
            andb1.ClickReasonDetails = 0;
            DAUtil.SaveButton(andb1);

            AndonButtons andb2 = new AndonButtons();
            andb2.Id = 2;
            // orden en que aparecen
            andb2.ButtonPosition = 2;
            // que tipo de boton
            andb2.ButtonType = 2;
            andb2.ButtonColor = 3;
            andb2.ButtonTextL1Small = "paro";
            andb2.ButtonTextL2Big = "organizativo";
            andb2.ButtonTextL3Small = "";
            //indicar que tipo de evento gestiona el boton
            andb2.ButtonEventId = 2;
            andb2.ButtonSectionId = 2;
            andb2.ButtonImpliesStaffStop = 1;
            andb2.ButtonImpliesMachineStop = 1;
            andb2.ClickReasonDetails = 0;
            DAUtil.SaveButton(andb2);

            AndonButtons andb3 = new AndonButtons();
            andb3.Id = 3;
            // orden en que aparecen
            andb3.ButtonPosition = 3;
            // que tipo de boton
            andb3.ButtonType = 1;
            andb3.ButtonColor = 1;
            andb3.ButtonTextL1Small = "reportar";
            andb3.ButtonTextL2Big = "producción";
            andb3.ButtonTextL3Small = "";
            //indicar que tipo de evento gestiona el boton
            andb3.ButtonEventId = 1;
            andb3.ButtonSectionId = 3;
            andb3.ButtonImpliesStaffStop = 0;
            andb3.ButtonImpliesMachineStop = 0;
            andb3.ClickReasonDetails = 0;
            DAUtil.SaveButton(andb3);

            AndonButtons andb4 = new AndonButtons();
            andb4.Id = 4;
            // orden en que aparecen
            andb4.ButtonPosition = 4;
            // que tipo de boton
            andb4.ButtonType = 2;
            andb4.ButtonColor = 3;
            andb4.ButtonTextL1Small = "paro por";
            andb4.ButtonTextL2Big = "avería";
            andb4.ButtonTextL3Small = "";
            //indicar que tipo de evento gestiona el boton
            andb4.ButtonEventId = 2;
            andb4.ButtonSectionId = 4;
            andb4.ButtonImpliesStaffStop = 1;
            andb4.ButtonImpliesMachineStop = 1;
            andb4.ClickReasonDetails = 0;
            DAUtil.SaveButton(andb4);

            AndonButtons andb5 = new AndonButtons();
            andb5.Id = 5;
            // orden en que aparecen
            andb5.ButtonPosition = 5;
            // que tipo de boton
            andb5.ButtonType = 5;
            andb5.ButtonColor = 3;
            andb5.ButtonTextL1Small = "paro por";
            andb5.ButtonTextL2Big = "cambio";
            andb5.ButtonTextL3Small = "";
            //indicar que tipo de evento gestiona el boton
            andb5.ButtonEventId = 5;
            andb5.ButtonSectionId = 5;
            andb5.ButtonImpliesStaffStop = 1;
            andb5.ButtonImpliesMachineStop = 0;
            andb5.ClickReasonDetails = 0;
            DAUtil.SaveButton(andb5);

            AndonButtons andb6 = new AndonButtons();
            //ID
            andb6.Id = 6;
            //orden de aparición
            andb6.ButtonPosition = 6;
            //Tipo de Boton
            andb6.ButtonType = 3;
            //Color
            andb6.ButtonColor = 2;
            //Texto lado 1 
            andb6.ButtonTextL1Small = "paro";
            //Texto parte en Grande
            andb6.ButtonTextL2Big = "programado";
            //Texto lado 3 
            andb6.ButtonTextL3Small = "";
            andb6.ButtonEventId = 3;
            //Numero seccion o tipo
            andb6.ButtonSectionId = 6;
            andb6.ButtonImpliesStaffStop = 1;
            //Numero paro maquina
            andb6.ButtonImpliesMachineStop = 1;
            //Detalles a realizar click
            andb6.ClickReasonDetails = 0;
            DAUtil.SaveButton(andb6);


            // With no "isLogged" key, the LoginPage set in the constructor stays.
            if (Current.Properties.ContainsKey("isLogged"))
            {
                // A saved true opens AlertPane, and any other value opens LoginPage.
                if (Current.Properties["isLogged"] is true)
                {
                    MainPage = new AlertPane();
                }
                else
                {
                    MainPage = new LoginPage();
                }
            }
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes

            if (Current.Properties.ContainsKey("isLogged"))
            {
                // Same choice as in OnStart, so every resume builds a new page that replaces the
                // open one. Without the key, the current page is kept.
                if (Current.Properties["isLogged"] is true)
                {
                    MainPage = new AlertPane();
                }
                else
                {
                    MainPage = new LoginPage();
                }
            }
        }


    }
}
