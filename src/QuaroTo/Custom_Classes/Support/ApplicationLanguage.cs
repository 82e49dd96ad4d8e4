/*
 * Keeps the program's user-facing texts as public static string fields grouped by topic in
 * regions. Some region names repeat, so one topic's texts can sit in two places. The fields are
 * neither const nor readonly, so any code may reassign a text at run time. Texts with {0} or {1}
 * are composite format strings and need string.Format with enough arguments, or it throws
 * FormatException; the rest need no arguments.
 */
using System.Linq;

namespace QuaroTo.Custom_Classes.Support
{
    internal static class ApplicationLanguage
    {
        public static string APPLICATION_REVERSION = "1.15F";

        #region Settings

        //LiveSessionmanager
        public static string LIVE_SESSION_NULL = "Please make sure to create a new session before you try to save one.";
        public static string LIVE_SESSION_SAVE_FAILED = "We could not save your live session into the database, please try again later.";

        /// <summary>
        /// Same text as LIVE_SESSION_NULL above; reassigning one field leaves the other unchanged.
        /// </summary>
        public static string SESSION_NULL = "Please make sure to create a new session before you try to save one.";
        public static string SESSION_NOT_FOUND = "The session you are modifying cannot be found!";

        /// <summary>
        /// Fits a false result from PasswordManager.login; PASSWORD_NOT_MATCH below is about two
        /// entries disagreeing, a comparison PasswordManager does not make.
        /// </summary>
        public static string PASSWORD_INCORRECT = "You enterend an incorrect password, please try again.";
        public static string PASSWORD_NOT_MATCH = "Your passwords do not match, please try again.";

        /// <summary>
        /// Formatted with one argument for {0}.
        /// </summary>
        public static string CREATED_ERROR_LOG = "Created error log {0}";

        /// <summary>
        /// SerialDataProcessor.RequestData shows this for any exception while encoding or writing a
        /// request, whatever the real cause.
        /// </summary>
        public static string REQUESTHANDLER_PACKET_FAILED = "Could not request the data from the machine, is it connected?";
        /// <summary>
        /// SerialDataProcessor.connect fills {0} with port.PortName; if that was assigned before
        /// the failure, it is the newly requested name.
        /// </summary>
        public static string COMPORT_CONNECTION_FAILED = "Could not establish connection to {0}.";

        public static string CONNECTION_ERROR = "Error on recieving the data!! Please contact the software company!";
        /// <summary>
        /// Unlike CONNECTION_ERROR above, this one needs an argument for {0}.
        /// </summary>
        public static string CONNECTION_FAILED = "We are sorry, could not establish a connection to {0}.";
        /// <summary>
        /// These live-session guard messages take no arguments.
        /// </summary>
        public static string LIVE_SESSION_STILL_ACTIVE = "Please turn-off your live session first!";
        public static string LIVE_SESSION_NOT_SAVED = "Please save or discard your live session!";
        public static string LIVE_SESSION_NOT_CONNECTED = "Please connect to a device before starting your live session.";
        public static string LIVE_SESSION_DISCONNECTED_WHILE_RUNNING = "Please reastablish a connection to the device.";
        public static string LIVE_SESSION_NOT_STOPPED = "Please stop your live session before saving the session.";
        public static string LIVE_SESSION_NOT_STARTED = "You can only save a session once, please start a new one first.";
        public static string LIVE_SESSION_CROP_NOT_ALLOWED = "You are not allowed to crop in this mode!";

        public static string CLOSE_WINDOW_LIVE_SESSION_ACTIVE = "Please stop your live session first, before closing the program!";
        public static string CLOSE_WINDOW_LIVE_SESSION_LOADED = "Please save or discard your live session first!";

        public static string SETTINGS_DISCARD_OR_SAVE = "Please save or discard your settings!";
        public static string SETTINGS_EXPORT_FAILED = "Faild to export the database.";
        public static string SETTINGS_IMPORT_NO_ID_OPTION = "Please select an option for id's when importing the database!";

        #endregion Settings

        #region security

        public static string PASSWORD_NOT_FILLED = "Please enter a password.";
        public static string PASSWORD_CHANGE_NOT_COMPLETE = "Please fill in both fields.";

        #endregion security

        #region Session

        public static string SESSION_LOADING_FAILED = "Something went wrong while loading your session, it may not be valid! Please try again...";
        public static string SESSION_SAVE_FAILED = "We could not save your session changes into the database, please try again later.";
        public static string PAGE_LOADING = "Please wait until full session has been loaded...";

        #endregion Session

        #region Macine

        /// <summary>
        /// Reports that duplicates were inserted once; it takes no count.
        /// </summary>
        public static string DATABASE_LOADING_DUPLICATES = "Your database contains duplicate entrys, we have only inserted the duplicated entrys once!";
        public static string MACHINE_SESSION_SAVE_FAILED = "We could not save this machine session into the database, please try again later.";

        #endregion Macine

        #region Overview

        public static string OVERVIEW_SESSION_REQUEST_FAILED = "We failed to retrieve a session because of time-out.";
        /// <summary>
        /// The text names the digits 0-9; no input check is made in this class.
        /// </summary>
        public static string OVERVIEW_SESSION_FILTER_INVALID = "Please only enter one of the following allowed characters: 0-9";
        /// <summary>
        /// {0} takes the id that was searched for; OVERVIEW_SESSION_FILTER_FOUND further down uses
        /// the same shape.
        /// </summary>
        public static string OVERVIEW_SESSION_FILTER_NOT_FOUND = "Session with id {0} not found!";
        public static string OVERVIEW_SESSION_FILTER_UNEXPECTED_ERROR = "Please reselect a session, current synced session not found!";

        #endregion Overview

        #region export / import

        /// <summary>
        /// EXPORT_FAILED and IMPORT_FAILED take no arguments, unlike their success counterparts
        /// further down.
        /// </summary>
        public static string EXPORT_FAILED = "Your export has failed! Please try again...";
        public static string IMPORT_FAILED = "Import has failed! We are sorry but your sql has not imported any data!";
        public static string SETTINGS_OPERATOR_NO_INPUT = "Please enter the name of the operator you wish to add below.";
        public static string SETTINGS_OPERATOR_EXISTS = "The operator you wish to add already exists!";

        #endregion export / import

        #region Connection

        public static string CONNECTION_STILL_TRYING = "Still trying to disconnect {0}...";

        #endregion Connection

        public static string VIEWING_RECORD = "Please use back to overview option to return without taking any action.";
        public static string VIEWING_RECORD_TITLE = "Record information";
        public static string CONNECTION_SERIALID_FAILED = "Sorry, we failed to request the devices serial id.";
        public static string PROCESSING_TASK = "Please be patient until we finish processing your previous request.";
        public static string LIVE_SESSION_SAVE_SUCCESS = "We have successfully saved your live session into the database.";
        public static string LIVE_SESSION_DISCARD = "We have discarded your live session!";
        public static string SESSION_NOT_SAVED = "Please save or discard your session changes!";
        public static string SESSION_SAVE_SUCCESS = "We have successfully saved your session changes into the database.";
        public static string SESSION_DISCARD = "We have discarded your session changes!";
        public static string SESSION_LOADING_STOPPED = "We are stopping your session download, please return to overview once stopped.";

        #region Popup

        /// <summary>
        /// Popup texts come in pairs of message and caption; both save-or-discard captions hold the
        /// same text.
        /// </summary>
        public static string LIVE_SESSION_POP_UP_SAVE_OR_DISCARD = "Do you want to save this session?";
        public static string LIVE_SESSION_POP_UP_SAVE_OR_DISCARD_CAPTION = "Save or Discard";

        public static string RECORDS_DASH_SURE_DISCARD = "Are you sure you wish to discard record %s?";
        public static string RECORDS_DASH_SURE_DISCARD_CAPTION = "Confirm to discard";

        public static string SESSION_POP_UP_SAVE_OR_DISCARD = "Do you want to save your changes?";
        public static string SESSION_POP_UP_SAVE_OR_DISCARD_CAPTION = "Save or Discard";

        #endregion Popup

        #region Security

        /// <summary>
        /// PASSWORD_CORRECT_EMPTY differs only in its reminder, to create a password rather than
        /// log out; in PasswordManager a custom hash that is blank or one character long after
        /// trimming counts as not set.
        /// </summary>
        public static string PASSWORD_CORRECT = "Succesfully disabled password protection, remember to logout!";

        public static string PASSWORD_CORRECT_EMPTY = "Succesfully disabled password protection, remember to create your security password!";
        /// <summary>
        /// Asks for a fresh login because PasswordManager.UpdatePassword replaces the stored hash
        /// but leaves the logged-in flag as it was.
        /// </summary>
        public static string PASSWORD_CHANGE_SUCCES = "Succesfully changed your password, please login again for verify the new password.";
        public static string PASSWORD_REENABLED = "Password Protection has been enabled again.";

        #endregion Security

        #region Export / import

        /// <summary>
        /// EXPORT_SUCCES and IMPORT_SUCCES each need one argument; PRINT_SUCCES between them needs
        /// none.
        /// </summary>
        public static string EXPORT_SUCCES = "Export Success! {0}";
        public static string PRINT_SUCCES = "Your document has been send to the printer!";
        public static string IMPORT_SUCCES = "Database has imported {0} entries!";

        #endregion Export / import

        #region Overview

        /// <summary>
        /// Both placeholders must be supplied in order, {0} before {1}; OVERVIEW_SESSIONS_START
        /// uses the same two.
        /// </summary>
        public static string OVERVIEW_SESSIONS_LOADED = "We have loaded {0} sessions from {1}.";
        public static string OVERVIEW_SESSIONS_START = "Loading {0} sessions from {1}.";
        public static string OVERVIEW_SESSION_LOADING = "We are loading session from {0}.";
        public static string OVERVIEW_SESSION_FILTER_FOUND = "Found session with id {0}, synced buttons.";

        #endregion Overview

        public static string MACHINE_SESSION_SAVE_SUCCESS = "We have successfully saved this machine session into the database.";

        #region Connection

        /// <summary>
        /// Needs two arguments; passing only one makes string.Format throw FormatException.
        /// </summary>
        public static string CONNECTION_SUCCESS = "Succesfully connected to {0}. ({1})";
        /// <summary>
        /// Both status texts are 13 characters long, padding spaces included, so switching between
        /// them keeps the same character count.
        /// </summary>
        public static string CONNECTED_STATUS = "  Connected  ";
        public static string NOTCONNECTED_STATUS = "Not Connected";
        public static string CONNECTION_TRYING = "We are trying to connecting to your last session...";

        #region Disconnect

        /// <summary>
        /// The disconnect and connect texts below each take a single {0}; the serial id and machine
        /// id requests take none.
        /// </summary>
        public static string CONNECTION_DISCONNECTED = "Succesfully disconnected {0}.";
        public static string CONNECTION_TRYING_DISCONNECT = "Disconnecting... {0}.";

        #endregion Disconnect

        #region Connect

        public static string CONNECTION_CONNECTING = "Attempting connection to {0}.";
        public static string CONNECTION_TRYING_CONNECTING = "Connecting... {0}.";
        public static string CONNECTION_SERIALID = "Requesting serial id...";
        public static string CONNECTION_MACHINEID = "Requesting machine id...";

        #endregion Connect

        #endregion Connection
    }
}
