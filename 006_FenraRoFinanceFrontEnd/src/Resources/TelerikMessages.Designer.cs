namespace FenraRo.Finance.FrontEnd.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class TelerikMessages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TelerikMessages() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FenraRo.Finance.FrontEnd.Resources.TelerikMessages", typeof(TelerikMessages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Aggregate_Average {
            get {
                return ResourceManager.GetString("Aggregate_Average", resourceCulture);
            }
        }
        
        public static string Aggregate_Count {
            get {
                return ResourceManager.GetString("Aggregate_Count", resourceCulture);
            }
        }
        
        public static string Aggregate_Max {
            get {
                return ResourceManager.GetString("Aggregate_Max", resourceCulture);
            }
        }
        
        public static string Aggregate_Min {
            get {
                return ResourceManager.GetString("Aggregate_Min", resourceCulture);
            }
        }
        
        public static string Aggregate_Sum {
            get {
                return ResourceManager.GetString("Aggregate_Sum", resourceCulture);
            }
        }
        
        public static string AutoComplete_Clear {
            get {
                return ResourceManager.GetString("AutoComplete_Clear", resourceCulture);
            }
        }
        
        public static string AutoComplete_NoData {
            get {
                return ResourceManager.GetString("AutoComplete_NoData", resourceCulture);
            }
        }
        
        public static string Calendar_Choose_Decade {
            get {
                return ResourceManager.GetString("Calendar_Choose_Decade", resourceCulture);
            }
        }
        
        public static string Calendar_Choose_Month {
            get {
                return ResourceManager.GetString("Calendar_Choose_Month", resourceCulture);
            }
        }
        
        public static string Calendar_Choose_Year {
            get {
                return ResourceManager.GetString("Calendar_Choose_Year", resourceCulture);
            }
        }
        
        public static string Calendar_GoToNext {
            get {
                return ResourceManager.GetString("Calendar_GoToNext", resourceCulture);
            }
        }
        
        public static string Calendar_GoToPrevious {
            get {
                return ResourceManager.GetString("Calendar_GoToPrevious", resourceCulture);
            }
        }
        
        public static string Calendar_Today {
            get {
                return ResourceManager.GetString("Calendar_Today", resourceCulture);
            }
        }
        
        public static string ColumnMenu_Apply {
            get {
                return ResourceManager.GetString("ColumnMenu_Apply", resourceCulture);
            }
        }
        
        public static string ColumnMenu_ColumnMenu {
            get {
                return ResourceManager.GetString("ColumnMenu_ColumnMenu", resourceCulture);
            }
        }
        
        public static string ColumnMenu_Columns {
            get {
                return ResourceManager.GetString("ColumnMenu_Columns", resourceCulture);
            }
        }
        
        public static string ColumnMenu_Lock {
            get {
                return ResourceManager.GetString("ColumnMenu_Lock", resourceCulture);
            }
        }
        
        public static string ColumnMenu_Reset {
            get {
                return ResourceManager.GetString("ColumnMenu_Reset", resourceCulture);
            }
        }
        
        public static string ColumnMenu_SortAscending {
            get {
                return ResourceManager.GetString("ColumnMenu_SortAscending", resourceCulture);
            }
        }
        
        public static string ColumnMenu_SortDescending {
            get {
                return ResourceManager.GetString("ColumnMenu_SortDescending", resourceCulture);
            }
        }
        
        public static string ColumnMenu_Unlock {
            get {
                return ResourceManager.GetString("ColumnMenu_Unlock", resourceCulture);
            }
        }
        
        public static string ComboBox_Clear {
            get {
                return ResourceManager.GetString("ComboBox_Clear", resourceCulture);
            }
        }
        
        public static string ComboBox_NoData {
            get {
                return ResourceManager.GetString("ComboBox_NoData", resourceCulture);
            }
        }
        
        public static string ComboBox_Open {
            get {
                return ResourceManager.GetString("ComboBox_Open", resourceCulture);
            }
        }
        
        public static string DateInput_ParsingErrorMessage {
            get {
                return ResourceManager.GetString("DateInput_ParsingErrorMessage", resourceCulture);
            }
        }
        
        public static string DateInput_ValidationErrorMessage {
            get {
                return ResourceManager.GetString("DateInput_ValidationErrorMessage", resourceCulture);
            }
        }
        
        public static string DatePicker_Open {
            get {
                return ResourceManager.GetString("DatePicker_Open", resourceCulture);
            }
        }
        
        public static string DateRangePicker_End {
            get {
                return ResourceManager.GetString("DateRangePicker_End", resourceCulture);
            }
        }
        
        public static string DateRangePicker_Start {
            get {
                return ResourceManager.GetString("DateRangePicker_Start", resourceCulture);
            }
        }
        
        public static string DateTimePicker_Cancel {
            get {
                return ResourceManager.GetString("DateTimePicker_Cancel", resourceCulture);
            }
        }
        
        public static string DateTimePicker_Date {
            get {
                return ResourceManager.GetString("DateTimePicker_Date", resourceCulture);
            }
        }
        
        public static string DateTimePicker_Set {
            get {
                return ResourceManager.GetString("DateTimePicker_Set", resourceCulture);
            }
        }
        
        public static string DateTimePicker_Time {
            get {
                return ResourceManager.GetString("DateTimePicker_Time", resourceCulture);
            }
        }
        
        public static string Dialog_Cancel {
            get {
                return ResourceManager.GetString("Dialog_Cancel", resourceCulture);
            }
        }
        
        public static string Dialog_Ok {
            get {
                return ResourceManager.GetString("Dialog_Ok", resourceCulture);
            }
        }
        
        public static string DropDownList_NoData {
            get {
                return ResourceManager.GetString("DropDownList_NoData", resourceCulture);
            }
        }
        
        public static string Editor_AddColumnLeft {
            get {
                return ResourceManager.GetString("Editor_AddColumnLeft", resourceCulture);
            }
        }
        
        public static string Editor_AddColumnRight {
            get {
                return ResourceManager.GetString("Editor_AddColumnRight", resourceCulture);
            }
        }
        
        public static string Editor_AddRowAbove {
            get {
                return ResourceManager.GetString("Editor_AddRowAbove", resourceCulture);
            }
        }
        
        public static string Editor_AddRowBelow {
            get {
                return ResourceManager.GetString("Editor_AddRowBelow", resourceCulture);
            }
        }
        
        public static string Editor_AlignCenter {
            get {
                return ResourceManager.GetString("Editor_AlignCenter", resourceCulture);
            }
        }
        
        public static string Editor_AlignJustify {
            get {
                return ResourceManager.GetString("Editor_AlignJustify", resourceCulture);
            }
        }
        
        public static string Editor_AlignLeft {
            get {
                return ResourceManager.GetString("Editor_AlignLeft", resourceCulture);
            }
        }
        
        public static string Editor_AlignRight {
            get {
                return ResourceManager.GetString("Editor_AlignRight", resourceCulture);
            }
        }
        
        public static string Editor_BackColor {
            get {
                return ResourceManager.GetString("Editor_BackColor", resourceCulture);
            }
        }
        
        public static string Editor_Bold {
            get {
                return ResourceManager.GetString("Editor_Bold", resourceCulture);
            }
        }
        
        public static string Editor_CreateLink {
            get {
                return ResourceManager.GetString("Editor_CreateLink", resourceCulture);
            }
        }
        
        public static string Editor_CreateTable {
            get {
                return ResourceManager.GetString("Editor_CreateTable", resourceCulture);
            }
        }
        
        public static string Editor_DeleteColumn {
            get {
                return ResourceManager.GetString("Editor_DeleteColumn", resourceCulture);
            }
        }
        
        public static string Editor_DeleteRow {
            get {
                return ResourceManager.GetString("Editor_DeleteRow", resourceCulture);
            }
        }
        
        public static string Editor_DialogCancel {
            get {
                return ResourceManager.GetString("Editor_DialogCancel", resourceCulture);
            }
        }
        
        public static string Editor_DialogInsert {
            get {
                return ResourceManager.GetString("Editor_DialogInsert", resourceCulture);
            }
        }
        
        public static string Editor_DialogUpdate {
            get {
                return ResourceManager.GetString("Editor_DialogUpdate", resourceCulture);
            }
        }
        
        public static string Editor_FontFamily {
            get {
                return ResourceManager.GetString("Editor_FontFamily", resourceCulture);
            }
        }
        
        public static string Editor_FontSize {
            get {
                return ResourceManager.GetString("Editor_FontSize", resourceCulture);
            }
        }
        
        public static string Editor_ForeColor {
            get {
                return ResourceManager.GetString("Editor_ForeColor", resourceCulture);
            }
        }
        
        public static string Editor_Format {
            get {
                return ResourceManager.GetString("Editor_Format", resourceCulture);
            }
        }
        
        public static string Editor_ImageAltText {
            get {
                return ResourceManager.GetString("Editor_ImageAltText", resourceCulture);
            }
        }
        
        public static string Editor_ImageHeight {
            get {
                return ResourceManager.GetString("Editor_ImageHeight", resourceCulture);
            }
        }
        
        public static string Editor_ImageWebAddress {
            get {
                return ResourceManager.GetString("Editor_ImageWebAddress", resourceCulture);
            }
        }
        
        public static string Editor_ImageWidth {
            get {
                return ResourceManager.GetString("Editor_ImageWidth", resourceCulture);
            }
        }
        
        public static string Editor_Indent {
            get {
                return ResourceManager.GetString("Editor_Indent", resourceCulture);
            }
        }
        
        public static string Editor_InsertFile {
            get {
                return ResourceManager.GetString("Editor_InsertFile", resourceCulture);
            }
        }
        
        public static string Editor_InsertHtml {
            get {
                return ResourceManager.GetString("Editor_InsertHtml", resourceCulture);
            }
        }
        
        public static string Editor_InsertImage {
            get {
                return ResourceManager.GetString("Editor_InsertImage", resourceCulture);
            }
        }
        
        public static string Editor_InsertOrderedList {
            get {
                return ResourceManager.GetString("Editor_InsertOrderedList", resourceCulture);
            }
        }
        
        public static string Editor_InsertUnorderedList {
            get {
                return ResourceManager.GetString("Editor_InsertUnorderedList", resourceCulture);
            }
        }
        
        public static string Editor_Italic {
            get {
                return ResourceManager.GetString("Editor_Italic", resourceCulture);
            }
        }
        
        public static string Editor_LinkOpenNewWindow {
            get {
                return ResourceManager.GetString("Editor_LinkOpenNewWindow", resourceCulture);
            }
        }
        
        public static string Editor_LinkText {
            get {
                return ResourceManager.GetString("Editor_LinkText", resourceCulture);
            }
        }
        
        public static string Editor_LinkTitle {
            get {
                return ResourceManager.GetString("Editor_LinkTitle", resourceCulture);
            }
        }
        
        public static string Editor_LinkWebAddress {
            get {
                return ResourceManager.GetString("Editor_LinkWebAddress", resourceCulture);
            }
        }
        
        public static string Editor_Outdent {
            get {
                return ResourceManager.GetString("Editor_Outdent", resourceCulture);
            }
        }
        
        public static string Editor_Redo {
            get {
                return ResourceManager.GetString("Editor_Redo", resourceCulture);
            }
        }
        
        public static string Editor_Strikethrough {
            get {
                return ResourceManager.GetString("Editor_Strikethrough", resourceCulture);
            }
        }
        
        public static string Editor_Subscript {
            get {
                return ResourceManager.GetString("Editor_Subscript", resourceCulture);
            }
        }
        
        public static string Editor_Superscript {
            get {
                return ResourceManager.GetString("Editor_Superscript", resourceCulture);
            }
        }
        
        public static string Editor_Underline {
            get {
                return ResourceManager.GetString("Editor_Underline", resourceCulture);
            }
        }
        
        public static string Editor_Undo {
            get {
                return ResourceManager.GetString("Editor_Undo", resourceCulture);
            }
        }
        
        public static string Editor_Unlink {
            get {
                return ResourceManager.GetString("Editor_Unlink", resourceCulture);
            }
        }
        
        public static string Editor_ViewHtml {
            get {
                return ResourceManager.GetString("Editor_ViewHtml", resourceCulture);
            }
        }
        
        public static string Filter_All {
            get {
                return ResourceManager.GetString("Filter_All", resourceCulture);
            }
        }
        
        public static string Filter_And {
            get {
                return ResourceManager.GetString("Filter_And", resourceCulture);
            }
        }
        
        public static string Filter_Cancel {
            get {
                return ResourceManager.GetString("Filter_Cancel", resourceCulture);
            }
        }
        
        public static string Filter_Clear {
            get {
                return ResourceManager.GetString("Filter_Clear", resourceCulture);
            }
        }
        
        public static string Filter_DateIsEqualTo {
            get {
                return ResourceManager.GetString("Filter_DateIsEqualTo", resourceCulture);
            }
        }
        
        public static string Filter_DateIsGreaterThan {
            get {
                return ResourceManager.GetString("Filter_DateIsGreaterThan", resourceCulture);
            }
        }
        
        public static string Filter_DateIsGreaterThanOrEqualTo {
            get {
                return ResourceManager.GetString("Filter_DateIsGreaterThanOrEqualTo", resourceCulture);
            }
        }
        
        public static string Filter_DateIsLessThan {
            get {
                return ResourceManager.GetString("Filter_DateIsLessThan", resourceCulture);
            }
        }
        
        public static string Filter_DateIsLessThanOrEqualTo {
            get {
                return ResourceManager.GetString("Filter_DateIsLessThanOrEqualTo", resourceCulture);
            }
        }
        
        public static string Filter_DateIsNotEqualTo {
            get {
                return ResourceManager.GetString("Filter_DateIsNotEqualTo", resourceCulture);
            }
        }
        
        public static string Filter_DateIsNotNull {
            get {
                return ResourceManager.GetString("Filter_DateIsNotNull", resourceCulture);
            }
        }
        
        public static string Filter_DateIsNull {
            get {
                return ResourceManager.GetString("Filter_DateIsNull", resourceCulture);
            }
        }
        
        public static string Filter_EnumIsEqualTo {
            get {
                return ResourceManager.GetString("Filter_EnumIsEqualTo", resourceCulture);
            }
        }
        
        public static string Filter_EnumIsNotEqualTo {
            get {
                return ResourceManager.GetString("Filter_EnumIsNotEqualTo", resourceCulture);
            }
        }
        
        public static string Filter_EnumIsNotNull {
            get {
                return ResourceManager.GetString("Filter_EnumIsNotNull", resourceCulture);
            }
        }
        
        public static string Filter_EnumIsNull {
            get {
                return ResourceManager.GetString("Filter_EnumIsNull", resourceCulture);
            }
        }
        
        public static string Filter_Filter {
            get {
                return ResourceManager.GetString("Filter_Filter", resourceCulture);
            }
        }
        
        public static string Filter_IsFalse {
            get {
                return ResourceManager.GetString("Filter_IsFalse", resourceCulture);
            }
        }
        
        public static string Filter_IsTrue {
            get {
                return ResourceManager.GetString("Filter_IsTrue", resourceCulture);
            }
        }
        
        public static string Filter_NoData {
            get {
                return ResourceManager.GetString("Filter_NoData", resourceCulture);
            }
        }
        
        public static string Filter_NumberIsEqualTo {
            get {
                return ResourceManager.GetString("Filter_NumberIsEqualTo", resourceCulture);
            }
        }
        
        public static string Filter_NumberIsGreaterThan {
            get {
                return ResourceManager.GetString("Filter_NumberIsGreaterThan", resourceCulture);
            }
        }
        
        public static string Filter_NumberIsGreaterThanOrEqualTo {
            get {
                return ResourceManager.GetString("Filter_NumberIsGreaterThanOrEqualTo", resourceCulture);
            }
        }
        
        public static string Filter_NumberIsLessThan {
            get {
                return ResourceManager.GetString("Filter_NumberIsLessThan", resourceCulture);
            }
        }
        
        public static string Filter_NumberIsLessThanOrEqualTo {
            get {
                return ResourceManager.GetString("Filter_NumberIsLessThanOrEqualTo", resourceCulture);
            }
        }
        
        public static string Filter_NumberIsNotEqualTo {
            get {
                return ResourceManager.GetString("Filter_NumberIsNotEqualTo", resourceCulture);
            }
        }
        
        public static string Filter_NumberIsNotNull {
            get {
                return ResourceManager.GetString("Filter_NumberIsNotNull", resourceCulture);
            }
        }
        
        public static string Filter_NumberIsNull {
            get {
                return ResourceManager.GetString("Filter_NumberIsNull", resourceCulture);
            }
        }
        
        public static string Filter_Or {
            get {
                return ResourceManager.GetString("Filter_Or", resourceCulture);
            }
        }
        
        public static string Filter_Search {
            get {
                return ResourceManager.GetString("Filter_Search", resourceCulture);
            }
        }
        
        public static string Filter_SelectAll {
            get {
                return ResourceManager.GetString("Filter_SelectAll", resourceCulture);
            }
        }
        
        public static string Filter_SelectValue {
            get {
                return ResourceManager.GetString("Filter_SelectValue", resourceCulture);
            }
        }
        
        public static string Filter_StringContains {
            get {
                return ResourceManager.GetString("Filter_StringContains", resourceCulture);
            }
        }
        
        public static string Filter_StringDoesNotContain {
            get {
                return ResourceManager.GetString("Filter_StringDoesNotContain", resourceCulture);
            }
        }
        
        public static string Filter_StringEndsWith {
            get {
                return ResourceManager.GetString("Filter_StringEndsWith", resourceCulture);
            }
        }
        
        public static string Filter_StringIsEmpty {
            get {
                return ResourceManager.GetString("Filter_StringIsEmpty", resourceCulture);
            }
        }
        
        public static string Filter_StringIsEqualTo {
            get {
                return ResourceManager.GetString("Filter_StringIsEqualTo", resourceCulture);
            }
        }
        
        public static string Filter_StringIsNotEmpty {
            get {
                return ResourceManager.GetString("Filter_StringIsNotEmpty", resourceCulture);
            }
        }
        
        public static string Filter_StringIsNotEqualTo {
            get {
                return ResourceManager.GetString("Filter_StringIsNotEqualTo", resourceCulture);
            }
        }
        
        public static string Filter_StringIsNotNull {
            get {
                return ResourceManager.GetString("Filter_StringIsNotNull", resourceCulture);
            }
        }
        
        public static string Filter_StringIsNotNullOrEmpty {
            get {
                return ResourceManager.GetString("Filter_StringIsNotNullOrEmpty", resourceCulture);
            }
        }
        
        public static string Filter_StringIsNull {
            get {
                return ResourceManager.GetString("Filter_StringIsNull", resourceCulture);
            }
        }
        
        public static string Filter_StringIsNullOrEmpty {
            get {
                return ResourceManager.GetString("Filter_StringIsNullOrEmpty", resourceCulture);
            }
        }
        
        public static string Filter_StringStartsWith {
            get {
                return ResourceManager.GetString("Filter_StringStartsWith", resourceCulture);
            }
        }
        
        public static string Grid_Cancel {
            get {
                return ResourceManager.GetString("Grid_Cancel", resourceCulture);
            }
        }
        
        public static string Grid_CancelDelete {
            get {
                return ResourceManager.GetString("Grid_CancelDelete", resourceCulture);
            }
        }
        
        public static string Grid_Create {
            get {
                return ResourceManager.GetString("Grid_Create", resourceCulture);
            }
        }
        
        public static string Grid_DataTable {
            get {
                return ResourceManager.GetString("Grid_DataTable", resourceCulture);
            }
        }
        
        public static string Grid_Delete {
            get {
                return ResourceManager.GetString("Grid_Delete", resourceCulture);
            }
        }
        
        public static string Grid_DragItems {
            get {
                return ResourceManager.GetString("Grid_DragItems", resourceCulture);
            }
        }
        
        public static string Grid_Edit {
            get {
                return ResourceManager.GetString("Grid_Edit", resourceCulture);
            }
        }
        
        public static string Grid_Filter {
            get {
                return ResourceManager.GetString("Grid_Filter", resourceCulture);
            }
        }
        
        public static string Grid_NoRecords {
            get {
                return ResourceManager.GetString("Grid_NoRecords", resourceCulture);
            }
        }
        
        public static string Grid_Search {
            get {
                return ResourceManager.GetString("Grid_Search", resourceCulture);
            }
        }
        
        public static string Grid_SortAscending {
            get {
                return ResourceManager.GetString("Grid_SortAscending", resourceCulture);
            }
        }
        
        public static string Grid_SortDescending {
            get {
                return ResourceManager.GetString("Grid_SortDescending", resourceCulture);
            }
        }
        
        public static string Grid_SortedAscending {
            get {
                return ResourceManager.GetString("Grid_SortedAscending", resourceCulture);
            }
        }
        
        public static string Grid_SortedDescending {
            get {
                return ResourceManager.GetString("Grid_SortedDescending", resourceCulture);
            }
        }
        
        public static string Grid_Update {
            get {
                return ResourceManager.GetString("Grid_Update", resourceCulture);
            }
        }
        
        public static string Group_Empty {
            get {
                return ResourceManager.GetString("Group_Empty", resourceCulture);
            }
        }
        
        public static string MultiSelect_Clear {
            get {
                return ResourceManager.GetString("MultiSelect_Clear", resourceCulture);
            }
        }
        
        public static string MultiSelect_NoData {
            get {
                return ResourceManager.GetString("MultiSelect_NoData", resourceCulture);
            }
        }
        
        public static string NumericTextBox_DecreaseValue {
            get {
                return ResourceManager.GetString("NumericTextBox_DecreaseValue", resourceCulture);
            }
        }
        
        public static string NumericTextBox_IncreaseValue {
            get {
                return ResourceManager.GetString("NumericTextBox_IncreaseValue", resourceCulture);
            }
        }
        
        public static string Pager_Display {
            get {
                return ResourceManager.GetString("Pager_Display", resourceCulture);
            }
        }
        
        public static string Pager_Empty {
            get {
                return ResourceManager.GetString("Pager_Empty", resourceCulture);
            }
        }
        
        public static string Pager_First {
            get {
                return ResourceManager.GetString("Pager_First", resourceCulture);
            }
        }
        
        public static string Pager_ItemsPerPage {
            get {
                return ResourceManager.GetString("Pager_ItemsPerPage", resourceCulture);
            }
        }
        
        public static string Pager_Last {
            get {
                return ResourceManager.GetString("Pager_Last", resourceCulture);
            }
        }
        
        public static string Pager_MorePages {
            get {
                return ResourceManager.GetString("Pager_MorePages", resourceCulture);
            }
        }
        
        public static string Pager_Next {
            get {
                return ResourceManager.GetString("Pager_Next", resourceCulture);
            }
        }
        
        public static string Pager_Of {
            get {
                return ResourceManager.GetString("Pager_Of", resourceCulture);
            }
        }
        
        public static string Pager_Page {
            get {
                return ResourceManager.GetString("Pager_Page", resourceCulture);
            }
        }
        
        public static string Pager_PageDisplay {
            get {
                return ResourceManager.GetString("Pager_PageDisplay", resourceCulture);
            }
        }
        
        public static string Pager_Previous {
            get {
                return ResourceManager.GetString("Pager_Previous", resourceCulture);
            }
        }
        
        public static string Pager_Refresh {
            get {
                return ResourceManager.GetString("Pager_Refresh", resourceCulture);
            }
        }
        
        public static string Pager_WrapperLabel {
            get {
                return ResourceManager.GetString("Pager_WrapperLabel", resourceCulture);
            }
        }
        
        public static string Scheduler_AllDay {
            get {
                return ResourceManager.GetString("Scheduler_AllDay", resourceCulture);
            }
        }
        
        public static string Scheduler_Cancel {
            get {
                return ResourceManager.GetString("Scheduler_Cancel", resourceCulture);
            }
        }
        
        public static string Scheduler_Day {
            get {
                return ResourceManager.GetString("Scheduler_Day", resourceCulture);
            }
        }
        
        public static string Scheduler_Delete {
            get {
                return ResourceManager.GetString("Scheduler_Delete", resourceCulture);
            }
        }
        
        public static string Scheduler_Editor_Description {
            get {
                return ResourceManager.GetString("Scheduler_Editor_Description", resourceCulture);
            }
        }
        
        public static string Scheduler_Editor_EditorTitle {
            get {
                return ResourceManager.GetString("Scheduler_Editor_EditorTitle", resourceCulture);
            }
        }
        
        public static string Scheduler_Editor_End {
            get {
                return ResourceManager.GetString("Scheduler_Editor_End", resourceCulture);
            }
        }
        
        public static string Scheduler_Editor_EndTimeRequiredValidationMessage {
            get {
                return ResourceManager.GetString("Scheduler_Editor_EndTimeRequiredValidationMessage", resourceCulture);
            }
        }
        
        public static string Scheduler_Editor_EndTimeValueValidationMessage {
            get {
                return ResourceManager.GetString("Scheduler_Editor_EndTimeValueValidationMessage", resourceCulture);
            }
        }
        
        public static string Scheduler_Editor_IsAllDay {
            get {
                return ResourceManager.GetString("Scheduler_Editor_IsAllDay", resourceCulture);
            }
        }
        
        public static string Scheduler_Editor_Repeat {
            get {
                return ResourceManager.GetString("Scheduler_Editor_Repeat", resourceCulture);
            }
        }
        
        public static string Scheduler_Editor_Start {
            get {
                return ResourceManager.GetString("Scheduler_Editor_Start", resourceCulture);
            }
        }
        
        public static string Scheduler_Editor_StartTimeRequiredValidationMessage {
            get {
                return ResourceManager.GetString("Scheduler_Editor_StartTimeRequiredValidationMessage", resourceCulture);
            }
        }
        
        public static string Scheduler_Editor_StartTimeValueValidationMessage {
            get {
                return ResourceManager.GetString("Scheduler_Editor_StartTimeValueValidationMessage", resourceCulture);
            }
        }
        
        public static string Scheduler_Editor_Title {
            get {
                return ResourceManager.GetString("Scheduler_Editor_Title", resourceCulture);
            }
        }
        
        public static string Scheduler_Editor_TitleRequiredValidationMessage {
            get {
                return ResourceManager.GetString("Scheduler_Editor_TitleRequiredValidationMessage", resourceCulture);
            }
        }
        
        public static string Scheduler_Month {
            get {
                return ResourceManager.GetString("Scheduler_Month", resourceCulture);
            }
        }
        
        public static string Scheduler_MultiDay {
            get {
                return ResourceManager.GetString("Scheduler_MultiDay", resourceCulture);
            }
        }
        
        public static string Scheduler_Next {
            get {
                return ResourceManager.GetString("Scheduler_Next", resourceCulture);
            }
        }
        
        public static string Scheduler_Previous {
            get {
                return ResourceManager.GetString("Scheduler_Previous", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_DeleteRecurring {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_DeleteRecurring", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_DeleteWindowOccurrence {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_DeleteWindowOccurrence", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_DeleteWindowSeries {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_DeleteWindowSeries", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_DeleteWindowTitle {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_DeleteWindowTitle", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_Daily_Interval {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_Daily_Interval", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_Daily_RepeatEvery {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_Daily_RepeatEvery", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_End_After {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_End_After", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_End_Label {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_End_Label", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_End_Never {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_End_Never", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_End_Occurrence {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_End_Occurrence", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_End_On {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_End_On", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_Frequencies_Daily {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_Frequencies_Daily", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_Frequencies_Monthly {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_Frequencies_Monthly", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_Frequencies_Never {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_Frequencies_Never", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_Frequencies_Weekly {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_Frequencies_Weekly", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_Frequencies_Yearly {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_Frequencies_Yearly", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_Monthly_Day {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_Monthly_Day", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_Monthly_Interval {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_Monthly_Interval", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_Monthly_RepeatEvery {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_Monthly_RepeatEvery", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_Monthly_RepeatOn {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_Monthly_RepeatOn", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_OffsetPositions_First {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_OffsetPositions_First", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_OffsetPositions_Fourth {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_OffsetPositions_Fourth", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_OffsetPositions_Last {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_OffsetPositions_Last", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_OffsetPositions_Second {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_OffsetPositions_Second", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_OffsetPositions_Third {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_OffsetPositions_Third", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_Weekdays_Day {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_Weekdays_Day", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_Weekdays_Weekday {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_Weekdays_Weekday", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_Weekdays_Weekend {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_Weekdays_Weekend", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_Weekly_Interval {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_Weekly_Interval", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_Weekly_RepeatEvery {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_Weekly_RepeatEvery", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_Weekly_RepeatOn {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_Weekly_RepeatOn", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_Yearly_Interval {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_Yearly_Interval", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_Yearly_Of {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_Yearly_Of", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_Yearly_RepeatEvery {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_Yearly_RepeatEvery", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_Editor_Yearly_RepeatOn {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_Editor_Yearly_RepeatOn", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_EditRecurring {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_EditRecurring", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_EditWindowOccurrence {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_EditWindowOccurrence", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_EditWindowSeries {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_EditWindowSeries", resourceCulture);
            }
        }
        
        public static string Scheduler_Recurrence_EditWindowTitle {
            get {
                return ResourceManager.GetString("Scheduler_Recurrence_EditWindowTitle", resourceCulture);
            }
        }
        
        public static string Scheduler_Save {
            get {
                return ResourceManager.GetString("Scheduler_Save", resourceCulture);
            }
        }
        
        public static string Scheduler_ShowFullDay {
            get {
                return ResourceManager.GetString("Scheduler_ShowFullDay", resourceCulture);
            }
        }
        
        public static string Scheduler_ShowWorkDay {
            get {
                return ResourceManager.GetString("Scheduler_ShowWorkDay", resourceCulture);
            }
        }
        
        public static string Scheduler_Today {
            get {
                return ResourceManager.GetString("Scheduler_Today", resourceCulture);
            }
        }
        
        public static string Scheduler_Week {
            get {
                return ResourceManager.GetString("Scheduler_Week", resourceCulture);
            }
        }
        
        public static string Slider_Decrease {
            get {
                return ResourceManager.GetString("Slider_Decrease", resourceCulture);
            }
        }
        
        public static string Slider_Increase {
            get {
                return ResourceManager.GetString("Slider_Increase", resourceCulture);
            }
        }
        
        public static string Switch_OffLabel {
            get {
                return ResourceManager.GetString("Switch_OffLabel", resourceCulture);
            }
        }
        
        public static string Switch_OnLabel {
            get {
                return ResourceManager.GetString("Switch_OnLabel", resourceCulture);
            }
        }
        
        public static string TimePicker_Cancel {
            get {
                return ResourceManager.GetString("TimePicker_Cancel", resourceCulture);
            }
        }
        
        public static string TimePicker_Day {
            get {
                return ResourceManager.GetString("TimePicker_Day", resourceCulture);
            }
        }
        
        public static string TimePicker_DayPeriod {
            get {
                return ResourceManager.GetString("TimePicker_DayPeriod", resourceCulture);
            }
        }
        
        public static string TimePicker_Era {
            get {
                return ResourceManager.GetString("TimePicker_Era", resourceCulture);
            }
        }
        
        public static string TimePicker_Hour {
            get {
                return ResourceManager.GetString("TimePicker_Hour", resourceCulture);
            }
        }
        
        public static string TimePicker_Minute {
            get {
                return ResourceManager.GetString("TimePicker_Minute", resourceCulture);
            }
        }
        
        public static string TimePicker_Month {
            get {
                return ResourceManager.GetString("TimePicker_Month", resourceCulture);
            }
        }
        
        public static string TimePicker_Now {
            get {
                return ResourceManager.GetString("TimePicker_Now", resourceCulture);
            }
        }
        
        public static string TimePicker_Quarter {
            get {
                return ResourceManager.GetString("TimePicker_Quarter", resourceCulture);
            }
        }
        
        public static string TimePicker_Second {
            get {
                return ResourceManager.GetString("TimePicker_Second", resourceCulture);
            }
        }
        
        public static string TimePicker_Set {
            get {
                return ResourceManager.GetString("TimePicker_Set", resourceCulture);
            }
        }
        
        public static string TimePicker_ToggleClock {
            get {
                return ResourceManager.GetString("TimePicker_ToggleClock", resourceCulture);
            }
        }
        
        public static string TimePicker_WeekDay {
            get {
                return ResourceManager.GetString("TimePicker_WeekDay", resourceCulture);
            }
        }
        
        public static string TimePicker_Year {
            get {
                return ResourceManager.GetString("TimePicker_Year", resourceCulture);
            }
        }
        
        public static string TimePicker_Zone {
            get {
                return ResourceManager.GetString("TimePicker_Zone", resourceCulture);
            }
        }
        
        public static string TreeList_Cancel {
            get {
                return ResourceManager.GetString("TreeList_Cancel", resourceCulture);
            }
        }
        
        public static string TreeList_Create {
            get {
                return ResourceManager.GetString("TreeList_Create", resourceCulture);
            }
        }
        
        public static string TreeList_Delete {
            get {
                return ResourceManager.GetString("TreeList_Delete", resourceCulture);
            }
        }
        
        public static string TreeList_Edit {
            get {
                return ResourceManager.GetString("TreeList_Edit", resourceCulture);
            }
        }
        
        public static string TreeList_Search {
            get {
                return ResourceManager.GetString("TreeList_Search", resourceCulture);
            }
        }
        
        public static string TreeList_SortedAscending {
            get {
                return ResourceManager.GetString("TreeList_SortedAscending", resourceCulture);
            }
        }
        
        public static string TreeList_SortedDescending {
            get {
                return ResourceManager.GetString("TreeList_SortedDescending", resourceCulture);
            }
        }
        
        public static string TreeList_Update {
            get {
                return ResourceManager.GetString("TreeList_Update", resourceCulture);
            }
        }
        
        public static string Upload_Cancel {
            get {
                return ResourceManager.GetString("Upload_Cancel", resourceCulture);
            }
        }
        
        public static string Upload_Clear {
            get {
                return ResourceManager.GetString("Upload_Clear", resourceCulture);
            }
        }
        
        public static string Upload_FileStatusFailed {
            get {
                return ResourceManager.GetString("Upload_FileStatusFailed", resourceCulture);
            }
        }
        
        public static string Upload_FileStatusUploaded {
            get {
                return ResourceManager.GetString("Upload_FileStatusUploaded", resourceCulture);
            }
        }
        
        public static string Upload_HeaderStatusUploaded {
            get {
                return ResourceManager.GetString("Upload_HeaderStatusUploaded", resourceCulture);
            }
        }
        
        public static string Upload_HeaderStatusUploading {
            get {
                return ResourceManager.GetString("Upload_HeaderStatusUploading", resourceCulture);
            }
        }
        
        public static string Upload_InvalidFileExtension {
            get {
                return ResourceManager.GetString("Upload_InvalidFileExtension", resourceCulture);
            }
        }
        
        public static string Upload_InvalidMaxFileSize {
            get {
                return ResourceManager.GetString("Upload_InvalidMaxFileSize", resourceCulture);
            }
        }
        
        public static string Upload_InvalidMinFileSize {
            get {
                return ResourceManager.GetString("Upload_InvalidMinFileSize", resourceCulture);
            }
        }
        
        public static string Upload_Remove {
            get {
                return ResourceManager.GetString("Upload_Remove", resourceCulture);
            }
        }
        
        public static string Upload_Retry {
            get {
                return ResourceManager.GetString("Upload_Retry", resourceCulture);
            }
        }
        
        public static string Upload_SelectFiles {
            get {
                return ResourceManager.GetString("Upload_SelectFiles", resourceCulture);
            }
        }
        
        public static string Upload_UploadFiles {
            get {
                return ResourceManager.GetString("Upload_UploadFiles", resourceCulture);
            }
        }
    }
}
