#pragma warning disable 1591

namespace SYRIVO.Service {
    public static class XMenuCmdIDs {
        public static System.Guid Men_File_New = new System.Guid("B4C687BE-923D-47D7-A3D3-67BD724D961C");
        
        public static System.Guid Men_File_Open = new System.Guid("C2E9003F-A95A-4F89-B115-D829B753B44C");
        
        public static System.Guid Men_File_Save = new System.Guid("F322E637-6573-4011-B6A2-7333FCBA8AF5");
        
        public static System.Guid Men_File_Close = new System.Guid("860B7700-B9E5-4C3B-AF49-EBF03D3AB94C");
        
        public static System.Guid Men_DB_Open = new System.Guid("96C62344-8970-4647-B021-B140197B8D80");
        
        public static System.Guid Men_DB_Save = new System.Guid("A660655B-BB68-44CC-AB0D-BC41407FF176");
        
        public static System.Guid Men_View_FontSize_12 = new System.Guid("3332BEF7-4481-4B9F-871C-EC6239809812");
        
        public static System.Guid Men_View_FontSize_14 = new System.Guid("DC532A7D-5D7E-47BA-A531-5D913D451864");
        
        public static System.Guid Men_View_FontSize_16 = new System.Guid("6C0449F6-EBF3-4FA1-8158-B5F6880E6CEC");
        
        public static System.Guid Men_View_RowHeight_20 = new System.Guid("8A09D66B-5846-49E6-B5EA-1FAF54493F06");
        
        public static System.Guid Men_View_RowHeight_22 = new System.Guid("C3AB9DF4-259E-4532-A7CE-AA7871FF3C4D");
        
        public static System.Guid Men_View_RowHeight_24 = new System.Guid("0569429A-52A2-469C-92E3-004BBDDC69CA");
        
        public static System.Guid Men_View_ShowPins_On = new System.Guid("9B84FD4A-7131-48DC-916E-9F72F30B1ECE");
        
        public static System.Guid Men_View_ShowPins_Off = new System.Guid("EF3FC5C5-35BF-42E6-A645-F55825B727D2");
        
        public static System.Guid Men_View_JumpAfterLoad_On = new System.Guid("2281A88D-41BA-4F32-9E9F-11155E5AFEF4");
        
        public static System.Guid Men_View_JumpAfterLoad_Off = new System.Guid("27BC5947-F471-471C-ACA1-3597F3743D7A");
        
        public static System.Guid Men_View_SignWithiSign = new System.Guid("D72400E5-1584-454E-951A-755EE4CEAB81");
        
        public static System.Guid Men_View_SignWithiSign_PT = new System.Guid("C24E975A-404C-4232-A95B-E5CFA08D3D87");
        
        public static System.Guid Men_View_SignWithstepOver = new System.Guid("52ABED65-5F4E-420E-BEC1-FCBA40F09D70");
        
        public static System.Guid Men_View_GaigramHeigth_250 = new System.Guid("55660C82-DC62-482C-8780-58BEFCAB1DE9");
        
        public static System.Guid Men_View_GaigramHeigth_350 = new System.Guid("6E1F58CB-E9BA-4201-9E27-D7951CA0E3F7");
        
        public static System.Guid Men_View_GaigramHeigth_450 = new System.Guid("FA86A608-1F83-4938-AA6C-51BF430C94FF");
        
        public static System.Guid Men_View_GaigramHeigth_550 = new System.Guid("7A2E27C9-9AF4-49FA-B114-55A0849E6E9A");
        
        public static System.Guid Men_View_AutoCloseExpander_On = new System.Guid("38CAF5EA-B598-48AB-8B73-A0BF9A2D5F7E");
        
        public static System.Guid Men_View_AutoCloseExpander_Off = new System.Guid("C496472E-CC6F-4B40-AD74-265C8BCC4AC2");
        
        public static System.Guid Men_View_ShowCalXtraButton_On = new System.Guid("A6199420-7E05-4F4D-92B1-06DAB5416568");
        
        public static System.Guid Men_View_ShowCalXtraButton_Off = new System.Guid("CAC0E66B-3A7E-4DC1-93A9-E6AE80E2B359");
        
        public static System.Guid Men_Debug_Bipro = new System.Guid("1C8BCA7A-AE79-4517-981C-803F91E02B5A");
        
        public static System.Guid Men_XTRA_Options = new System.Guid("10EBA9A9-5BED-4D90-BFCA-63071B9950E2");
        
        public static System.Guid Men_XTRA_Dealer = new System.Guid("B669766B-82E3-439C-B9D2-A2CC41E7850A");
        
        public static System.Guid Men_XTRA_Rights = new System.Guid("44F18400-CF20-4C0C-92A0-1898536AD5ED");
        
        public static System.Guid Men_XTRA_KndCus = new System.Guid("587505B6-D199-476E-87F2-7FCF77B786E3");
        
        public static System.Guid Men_XTRA_Knd_On = new System.Guid("DCBF36E4-8E5A-42C9-9F01-BDA992B830C4");
        
        public static System.Guid Men_XTRA_Knd_Off = new System.Guid("A33B8D18-F0ED-46E2-921C-5CC4447E9537");
        
        public static System.Guid Men_XTRA_Knd_Imp = new System.Guid("A661CFC1-6EA9-4549-A707-38911458D88D");
        
        public static System.Guid Men_Help_About = new System.Guid("AEF08E0E-0EBF-44AF-8FC4-22969F40420A");
        
        public static System.Guid Men_Help_Hotline = new System.Guid("C925BB48-77A4-4DC7-9110-490C77406741");
    }
}
#pragma warning restore 1591
