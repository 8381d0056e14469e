/*
 * Holds fixed English texts as static read-only properties. They are validation messages with
 * FluentValidation-style {PropertyName} and {PropertyValue} placeholders or positional {0} to {3}
 * holes, plus short labels for settings fields. Each getter returns a constant literal, so none of
 * the texts change with culture.
 */
namespace BackupClient.Shared.UI.Resources
{
    public static class SharedResources
    {
        /// <summary>
        /// {PropertyValue} is replaced by the value being checked, so the message quotes the
        /// rejected path itself, for example 'relative' in the job tests.
        /// </summary>
        public static string PropertyValueIsNotAValidWindowsOrNetworkPath => "'{PropertyValue}' is not a valid Windows or network path.";

        /// <summary>
        /// In the device test, {PropertyName} becomes the display name 'User Name' while the rest
        /// of the text stays verbatim.
        /// </summary>
        public static string PropertyNameContainsInvalidCharactersOrNoneTheCaseSensitiveNoneIsAReservedWordAndTheFollowingCharactersAreNotAllowed =>
            "'{PropertyName}' contains invalid characters or 'none' (the case-sensitive 'none' is a reserved word), and the following characters are not allowed: / [ ] : \" | < > + = ; , ? % @";

        public static string The_field__Selections__must_contain_at_least_one_item_ => "The field 'Selections' must contain at least one item.";

        public static string __PropertyName___contains_one_ore_more_duplicate_paths_ => "'{PropertyName}' contains one or more duplicate paths.";

        /// <summary>
        /// {0} and {1} take the lower and upper bounds and {2} the entered value. The schedule test
        /// fills them with dates shown in the user's time zone.
        /// </summary>
        public static string __PropertyName___must_be_between__0__and__1___You_entered__2__ => "'{PropertyName}' must be between {0} and {1}. You entered {2}.";

        public static string The_field__DaysOfTheWeek__must_contain_at_least_one_item_ => "The field 'DaysOfTheWeek' must contain at least one item.";

        /// <summary>
        /// {0} and {1} take two property names, {2} the upper bound and {3} the entered value,
        /// giving for example "Either 'Interval In Minutes' or 'Interval In Seconds' must be
        /// between 1 and 59. You entered 0."
        /// </summary>
        public static string Either___0___or___1___must_be_between_1_and__2___You_entered__3__ => "Either '{0}' or '{1}' must be between 1 and {2}. You entered {3}.";

        public static string UserName_must_be_in_the_format__user_name__or__domain_name__user_name__ => "UserName must be in the format 'user name' or 'domain name\\user name'.";

        public static string UserName => "User Name";

        public static string User_name => "User name";

        public static string Password => "Password";

        public static string To => "To";

        public static string Cc => "Cc";

        public static string Sender_Name => "Sender Name";

        public static string Sender_Email_Address => "Sender Email Address";

        public static string Server_Address => "Server Address";

        public static string Server_Port => "Server Port";

        public static string Enable_SSL => "Enable SSL";

        public static string Retry_Count => "Retry Count";

        public static string Timeout__Seconds_ => "Timeout (Seconds)";

        public static string Verify_Mode => "Verify Mode";

        public static string Compression => "Compression";

        /// <summary>
        /// This is exactly the DisplayAttribute name the tests read back for
        /// BackupAccessControlList.
        /// </summary>
        public static string Include_access_control_lists_ACLs => "Include access control lists (ACLs)";

        public static string Eject_media => "Eject media";

        public static string Create_shadow_copy => "Create shadow copy";

        public static string Include_empty_folders => "Include empty folders";

        public static string Detect_changed_destination_drive_letter => "Detect changed destination drive letter";

        public static string After_back_up_power_operation => "After back up power operation";

        public static string Backup_type => "Backup type";

        public static string Write_mode => "Write mode";

        public static string Print_Log => "Print Log";

        public static string Run_before_backup => "Run before backup";

        public static string Run_after_backup => "Run after backup";
    }
}
