/*
 * Loads one settings file into static fields and writes changes back to it. The fields hold an
 * upload number and, for each of the Node and Owner sides, an error-condition define number with
 * eight lists of condition strings and an error-exception define number with two lists of
 * exception strings. The static constructor calls Reload, which opens the INIFile and runs doLoad
 * to copy each key into its field. Each getter except INIFile first runs doRefresh, and that
 * reruns doLoad only when s_INIFile.Refresh() returns true. The TBL getters turn a string list
 * into typed objects on first read and cache them until doLoad or a Save method clears the cache.
 * The Save methods and Delete run inside a WaitMutex named by c_MutexString, refresh first,
 * compare one number and then write and save.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// Every member is static and there are no instance fields, so all code in the process shares
    /// one set of cached values and one INIFile object.
    /// </summary>
    public class INIDefineUp
    {

        //'**************************************************
        //'* I N I フ ァ イ ル 情 報
        //'**************************************************
        public const string c_FileName = "UCSDefineUp.ini";

        //'**************************************************
        //'* INI情報
        //'**************************************************
        private static INIFile s_INIFile = null;
        /// <summary>
        /// Unlike the other getters this one does not call doRefresh, so reading it never checks
        /// the file for changes. Reload, and Delete through Reload, replace s_INIFile with a new
        /// object, so a reference a caller kept from an earlier read keeps pointing at the old one.
        /// </summary>
        public static INIFile INIFile                      { get { return s_INIFile; } }

        //'【INIFileUpload番号】
        private const string c_INIFileUploadNumber = "INIFileUploadNumber";
        /// <summary>
        /// The -1 initializer is replaced before any getter can run, because the static constructor
        /// calls Reload and then doLoad. doLoad also passes -1 to GetIntSingleValue, which is the
        /// same value the field starts with.
        /// </summary>
        private static int s_INIFileUploadNumber = -1;
        /// <summary>
        /// Each read calls doRefresh, which takes the WaitMutex and may rerun doLoad. Two
        /// properties read one after the other can therefore come from different loads if the file
        /// changes in between.
        /// </summary>
        public static int INIFileUploadNumber { get { doRefresh();
                                                            return s_INIFileUploadNumber; } }

        // news070604 added start

        //'【定義　番号　エラー条件】
        private const string c_DefineNumber_Node_ErrorCondition = "DefineNumber_Node_ErrorCondition";
        /// <summary>
        /// This number is the change marker for the whole Node error-condition group.
        /// Save_ErrorCondition_Node compares only this value to decide whether any of the eight
        /// Node condition lists gets written.
        /// </summary>
        private static int s_DefineNumber_Node_ErrorCondition = -1;
        /// <summary>
        /// It follows the same read pattern as INIFileUploadNumber: refresh, then return the cached
        /// int. doLoad passes -1 to GetIntSingleValue for this key as well.
        /// </summary>
        public static int DefineNumber_Node_ErrorCondition { get { doRefresh();
                                                                                    return s_DefineNumber_Node_ErrorCondition; } }
        //'【定義　文字列　エラー条件　イベントログ】
        private const string c_ErrorConditionStrings_Node_EventLog = "ErrorConditionStrings_Node_EventLog";
        /// <summary>
        /// It holds the raw strings from the key's Params. The TBL array below is built from them,
        /// so the cache must be set back to null every time this field is replaced, or it goes on
        /// serving objects built from the old strings.
        /// </summary>
        private static string[] s_ErrorConditionStrings_Node_EventLog = null;
        /// <summary>
        /// The stored array is returned itself, not a copy. Changing one of its elements changes
        /// what later reads of this property return. A TBL cache that was already built keeps its
        /// old objects until doLoad or a Save clears it.
        /// </summary>
        public static string[] ErrorConditionStrings_Node_EventLog { get { doRefresh();
                                                                                            return s_ErrorConditionStrings_Node_EventLog; } }

        /// <summary>
        /// This is a lazy cache: null means it has not been built since the last doLoad or
        /// Save_ErrorCondition_Node. The first read of TBLErrorConditions_Node_EventLog after that
        /// fills it.
        /// </summary>
        private static TBLErrorCondition_EventLog[] s_TBLErrorConditions_Node_EventLog = null;
        public static TBLErrorCondition_EventLog[] TBLErrorConditions_Node_EventLog
        {
            get
            {
                // The refresh runs before the null check so that a reload which clears this cache
                // is seen first. The rebuild below then uses the freshly loaded strings instead of
                // returning stale objects.
                doRefresh();
                // Example: doLoad reads three strings for this key and sets the cache to null. The
                // first read builds three TBLErrorCondition_EventLog objects, and every later read
                // returns that same array until the next load or save.
                if (s_TBLErrorConditions_Node_EventLog == null)
                {
                    // This reads the string field directly rather than through its property, so
                    // one get of this property runs doRefresh only once.
                    s_TBLErrorConditions_Node_EventLog = GetTBLErrorConditions_EventLog(s_ErrorConditionStrings_Node_EventLog);
                }
                // The cached array itself is returned, so writing into it changes what every other
                // caller of this property gets.
                return s_TBLErrorConditions_Node_EventLog;
            }
        }


        /// <summary>
        /// The Node and Owner event-log condition getters share this builder. It creates an array
        /// as long as the input and fills slot ix with an object built from string ix, so order is
        /// kept and an empty input gives an empty result. The input must not be null, because its
        /// Length is read first.
        /// </summary>
        private static TBLErrorCondition_EventLog[] GetTBLErrorConditions_EventLog(string[] inErrorConditionStrings)
        {
            TBLErrorCondition_EventLog[] _tblErrorCondition_EventLogs;
            // The array is sized from the input first so that the loop can fill it by index.
            _tblErrorCondition_EventLogs = new TBLErrorCondition_EventLog[inErrorConditionStrings.Length];
            for(int ix=0; ix < inErrorConditionStrings.Length; ix++)
            {
                // Each string produces one object, and the constructor gets the string exactly as
                // Params returned it or as a Save method stored it.
                _tblErrorCondition_EventLogs[ix] = new TBLErrorCondition_EventLog(inErrorConditionStrings[ix]);
            }
            // A new array is returned on every call. Only the getters decide whether it is cached.
            return _tblErrorCondition_EventLogs;
        }



        //'【定義　文字列　エラー条件　テキストログ】
        private const string c_ErrorConditionStrings_Node_TextLog = "ErrorConditionStrings_Node_TextLog";
        /// <summary>
        /// These are the raw text-log condition strings for the Node side. doLoad and
        /// Save_ErrorCondition_Node replace them and then clear s_TBLErrorConditions_Node_TextLog.
        /// </summary>
        private static string[] s_ErrorConditionStrings_Node_TextLog = null;
        public static string[] ErrorConditionStrings_Node_TextLog { get { doRefresh();
                                                                                        return s_ErrorConditionStrings_Node_TextLog; } }
        private static TBLErrorCondition_TextLog[] s_TBLErrorConditions_Node_TextLog = null;
        /// <summary>
        /// This follows the same refresh, build-if-null, return pattern as
        /// TBLErrorConditions_Node_EventLog, but with TBLErrorCondition_TextLog objects.
        /// </summary>
        public static TBLErrorCondition_TextLog[] TBLErrorConditions_Node_TextLog
        {
            get
            {
                doRefresh();
                if (s_TBLErrorConditions_Node_TextLog == null)
                {
                    s_TBLErrorConditions_Node_TextLog = GetTBLErrorConditions_TextLog(s_ErrorConditionStrings_Node_TextLog);
                }
                return s_TBLErrorConditions_Node_TextLog;
            }
        }


        /// <summary>
        /// It builds the array the same way as GetTBLErrorConditions_EventLog, one
        /// TBLErrorCondition_TextLog per string in input order. Both the Node and Owner text-log
        /// getters call it.
        /// </summary>
        private static TBLErrorCondition_TextLog[] GetTBLErrorConditions_TextLog(string[] inErrorConditionStrings)
        {
            TBLErrorCondition_TextLog[] _tblErrorCondition_TextLogs;
            _tblErrorCondition_TextLogs = new TBLErrorCondition_TextLog[inErrorConditionStrings.Length];
            for (int ix = 0; ix < inErrorConditionStrings.Length; ix++)
            {
                _tblErrorCondition_TextLogs[ix] = new TBLErrorCondition_TextLog(inErrorConditionStrings[ix]);
            }
            return _tblErrorCondition_TextLogs;
        }

        //'【定義　文字列　エラー条件　CPUビジー状態】
        private const string c_ErrorConditionStrings_Node_CPUBusy = "ErrorConditionStrings_Node_CPUBusy";
        /// <summary>
        /// These are the Node CPU-busy condition strings, taken from the Params of
        /// c_ErrorConditionStrings_Node_CPUBusy.
        /// </summary>
        private static string[] s_ErrorConditionStrings_Node_CPUBusy = null;
        public static string[] ErrorConditionStrings_Node_CPUBusy { get { doRefresh();
                                                                                      return s_ErrorConditionStrings_Node_CPUBusy; } }
        private static TBLErrorCondition_CPUBusy[] s_TBLErrorConditions_Node_CPUBusy = null;
        /// <summary>
        /// The cache is rebuilt on the first read after s_TBLErrorConditions_Node_CPUBusy is set to
        /// null, and is reused after that.
        /// </summary>
        public static TBLErrorCondition_CPUBusy[] TBLErrorConditions_Node_CPUBusy
        {
            get
            {
                doRefresh();
                if (s_TBLErrorConditions_Node_CPUBusy == null)
                {
                    s_TBLErrorConditions_Node_CPUBusy = GetTBLErrorConditions_CPUBusy(s_ErrorConditionStrings_Node_CPUBusy);
                }
                return s_TBLErrorConditions_Node_CPUBusy;
            }
        }

        /// <summary>
        /// It produces one TBLErrorCondition_CPUBusy per input string in the same order. A
        /// zero-length input gives a zero-length result.
        /// </summary>
        private static TBLErrorCondition_CPUBusy[] GetTBLErrorConditions_CPUBusy(string[] inErrorConditionStrings)
        {
            TBLErrorCondition_CPUBusy[] _tblErrorCondition_CPUBusys;
            _tblErrorCondition_CPUBusys = new TBLErrorCondition_CPUBusy[inErrorConditionStrings.Length];
            for (int ix = 0; ix < inErrorConditionStrings.Length; ix++)
            {
                _tblErrorCondition_CPUBusys[ix] = new TBLErrorCondition_CPUBusy(inErrorConditionStrings[ix]);
            }
            return _tblErrorCondition_CPUBusys;
        }


        //'【定義　文字列　エラー条件　カスタム】
        private const string c_ErrorConditionStrings_Node_Custom = "ErrorConditionStrings_Node_Custom";
        /// <summary>
        /// These are the Node custom condition strings. Like the other lists, this field is
        /// replaced only by doLoad or Save_ErrorCondition_Node.
        /// </summary>
        private static string[] s_ErrorConditionStrings_Node_Custom = null;
        public static string[] ErrorConditionStrings_Node_Custom { get { doRefresh();
                                                                                       return s_ErrorConditionStrings_Node_Custom; } }

        private static TBLErrorCondition_Custom[] s_TBLErrorConditions_Node_Custom = null;
        /// <summary>
        /// This getter refreshes, builds from s_ErrorConditionStrings_Node_Custom if the cache is
        /// null, and returns the cached array.
        /// </summary>
        public static TBLErrorCondition_Custom[] TBLErrorConditions_Node_Custom
        {
            get
            {
                doRefresh();
                if (s_TBLErrorConditions_Node_Custom == null)
                {
                    s_TBLErrorConditions_Node_Custom = GetTBLErrorConditions_Custom(s_ErrorConditionStrings_Node_Custom);
                }
                return s_TBLErrorConditions_Node_Custom;
            }
        }


        /// <summary>
        /// It produces one TBLErrorCondition_Custom per input string. The Node and Owner custom
        /// getters share it.
        /// </summary>
        private static TBLErrorCondition_Custom[] GetTBLErrorConditions_Custom(string[] inErrorConditionStrings)
        {
            TBLErrorCondition_Custom[] _tblErrorCondition_Customs;
            _tblErrorCondition_Customs = new TBLErrorCondition_Custom[inErrorConditionStrings.Length];
            for (int ix = 0; ix < inErrorConditionStrings.Length; ix++)
            {
                _tblErrorCondition_Customs[ix] = new TBLErrorCondition_Custom(inErrorConditionStrings[ix]);
            }
            return _tblErrorCondition_Customs;
        }


        //'【定義　文字列　エラー条件　ディスクビジー】
        private const string c_ErrorConditionStrings_Node_DiskBusy = "ErrorConditionStrings_Node_DiskBusy";
        /// <summary>
        /// These are the Node disk-busy condition strings, paired with the
        /// s_TBLErrorConditions_Node_DiskBusy cache below.
        /// </summary>
        private static string[] s_ErrorConditionStrings_Node_DiskBusy = null;
        public static string[] ErrorConditionStrings_Node_DiskBusy { get { doRefresh();
                                                                                          return s_ErrorConditionStrings_Node_DiskBusy; } }
        private static TBLErrorCondition_DiskBusy[] s_TBLErrorConditions_Node_DiskBusy = null;
        /// <summary>
        /// The refresh-then-null-check order matters here as in the other TBL getters. Swapping the
        /// two steps would return objects built before a reload.
        /// </summary>
        public static TBLErrorCondition_DiskBusy[] TBLErrorConditions_Node_DiskBusy
        {
            get
            {
                doRefresh();
                if (s_TBLErrorConditions_Node_DiskBusy == null)
                {
                    s_TBLErrorConditions_Node_DiskBusy = GetTBLErrorConditions_DiskBusy(s_ErrorConditionStrings_Node_DiskBusy);
                }
                return s_TBLErrorConditions_Node_DiskBusy;
            }
        }

        /// <summary>
        /// It produces one TBLErrorCondition_DiskBusy per input string. The input must not be null,
        /// because Length is read before the loop.
        /// </summary>
        private static TBLErrorCondition_DiskBusy[] GetTBLErrorConditions_DiskBusy(string[] inErrorConditionStrings)
        {
            TBLErrorCondition_DiskBusy[] _tblErrorCondition_DiskBusys;
            _tblErrorCondition_DiskBusys = new TBLErrorCondition_DiskBusy[inErrorConditionStrings.Length];
            for (int ix = 0; ix < inErrorConditionStrings.Length; ix++)
            {
                _tblErrorCondition_DiskBusys[ix] = new TBLErrorCondition_DiskBusy(inErrorConditionStrings[ix]);
            }
            return _tblErrorCondition_DiskBusys;
        }

        //'【定義　文字列　エラー条件　ディスク容量】
        private const string c_ErrorConditionStrings_Node_DiskSpace = "ErrorConditionStrings_Node_DiskSpace";
        /// <summary>
        /// These are the Node disk-space condition strings. They are read in doLoad and written in
        /// Save_ErrorCondition_Node.
        /// </summary>
        private static string[] s_ErrorConditionStrings_Node_DiskSpace = null;
        public static string[] ErrorConditionStrings_Node_DiskSpace { get { doRefresh();
                                                                                          return s_ErrorConditionStrings_Node_DiskSpace; } }
        private static TBLErrorCondition_DiskSpace[] s_TBLErrorConditions_Node_DiskSpace = null;
        public static TBLErrorCondition_DiskSpace[] TBLErrorConditions_Node_DiskSpace
        {
            get
            {
                doRefresh();
                if (s_TBLErrorConditions_Node_DiskSpace == null)
                {
                    s_TBLErrorConditions_Node_DiskSpace = GetTBLErrorConditions_DiskSpace(s_ErrorConditionStrings_Node_DiskSpace);
                }
                return s_TBLErrorConditions_Node_DiskSpace;
            }
        }

        /// <summary>
        /// It produces one TBLErrorCondition_DiskSpace per input string, in input order.
        /// </summary>
        private static TBLErrorCondition_DiskSpace[] GetTBLErrorConditions_DiskSpace(string[] inErrorConditionStrings)
        {
            TBLErrorCondition_DiskSpace[] _tblErrorCondition_DiskSpaces;
            _tblErrorCondition_DiskSpaces = new TBLErrorCondition_DiskSpace[inErrorConditionStrings.Length];
            for (int ix = 0; ix < inErrorConditionStrings.Length; ix++)
            {
                _tblErrorCondition_DiskSpaces[ix] = new TBLErrorCondition_DiskSpace(inErrorConditionStrings[ix]);
            }
            return _tblErrorCondition_DiskSpaces;
        }


        //'【定義　文字列　エラー条件　物理メモリー】
        private const string c_ErrorConditionStrings_Node_PhysicalMemory = "ErrorConditionStrings_Node_PhysicalMemory";
        /// <summary>
        /// These are the Node physical-memory condition strings, paired with
        /// s_TBLErrorConditions_Node_PhysicalMemory.
        /// </summary>
        private static string[] s_ErrorConditionStrings_Node_PhysicalMemory = null;
        public static string[] ErrorConditionStrings_Node_PhysicalMemory { get { doRefresh();
                                                                                                  return s_ErrorConditionStrings_Node_PhysicalMemory; } }
        private static TBLErrorCondition_PhysicalMemory[] s_TBLErrorConditions_Node_PhysicalMemory = null;
        public static TBLErrorCondition_PhysicalMemory[] TBLErrorConditions_Node_PhysicalMemory
        {
            get
            {
                doRefresh();
                if (s_TBLErrorConditions_Node_PhysicalMemory == null)
                {
                    s_TBLErrorConditions_Node_PhysicalMemory = GetTBLErrorConditions_PhysicalMemory(s_ErrorConditionStrings_Node_PhysicalMemory);
                }
                return s_TBLErrorConditions_Node_PhysicalMemory;
            }
        }

        /// <summary>
        /// It produces one TBLErrorCondition_PhysicalMemory per input string. For example, two
        /// strings give a two-element array with slot 0 built from the first.
        /// </summary>
        private static TBLErrorCondition_PhysicalMemory[] GetTBLErrorConditions_PhysicalMemory(string[] inErrorConditionStrings)
        {
            TBLErrorCondition_PhysicalMemory[] _tblErrorCondition_PhysicalMemorys;
            _tblErrorCondition_PhysicalMemorys = new TBLErrorCondition_PhysicalMemory[inErrorConditionStrings.Length];
            for (int ix = 0; ix < inErrorConditionStrings.Length; ix++)
            {
                _tblErrorCondition_PhysicalMemorys[ix] = new TBLErrorCondition_PhysicalMemory(inErrorConditionStrings[ix]);
            }
            return _tblErrorCondition_PhysicalMemorys;
        }



        //'【定義　文字列　エラー条件　仮想メモリー】
        private const string c_ErrorConditionStrings_Node_VirtualMemory = "ErrorConditionStrings_Node_VirtualMemory";
        /// <summary>
        /// These are the Node virtual-memory condition strings, the last of the eight Node
        /// condition lists.
        /// </summary>
        private static string[] s_ErrorConditionStrings_Node_VirtualMemory = null;
        public static string[] ErrorConditionStrings_Node_VirtualMemory { get { doRefresh();
                                                                                                  return s_ErrorConditionStrings_Node_VirtualMemory; } }
        private static TBLErrorCondition_VirtualMemory[] s_TBLErrorConditions_Node_VirtualMemory = null;
        public static TBLErrorCondition_VirtualMemory[] TBLErrorConditions_Node_VirtualMemory
        {
            get
            {
                doRefresh();
                if (s_TBLErrorConditions_Node_VirtualMemory == null)
                {
                    s_TBLErrorConditions_Node_VirtualMemory = GetTBLErrorConditions_VirtualMemory(s_ErrorConditionStrings_Node_VirtualMemory);
                }
                return s_TBLErrorConditions_Node_VirtualMemory;
            }
        }

        /// <summary>
        /// It produces one TBLErrorCondition_VirtualMemory per input string. The Node and Owner
        /// getters share it.
        /// </summary>
        private static TBLErrorCondition_VirtualMemory[] GetTBLErrorConditions_VirtualMemory(string[] inErrorConditionStrings)
        {
            TBLErrorCondition_VirtualMemory[] _tblErrorCondition_VirtualMemorys;
            _tblErrorCondition_VirtualMemorys = new TBLErrorCondition_VirtualMemory[inErrorConditionStrings.Length];
            for (int ix = 0; ix < inErrorConditionStrings.Length; ix++)
            {
                _tblErrorCondition_VirtualMemorys[ix] = new TBLErrorCondition_VirtualMemory(inErrorConditionStrings[ix]);
            }
            return _tblErrorCondition_VirtualMemorys;
        }



        //'【定義　番号　エラー例外】
        private const string c_DefineNumber_Node_ErrorExcept = "DefineNumber_Node_ErrorExcept";
        /// <summary>
        /// This number is the change marker for the Node exception group. Save_ErrorExcept_Node
        /// writes the two exception lists only when the number passed in differs from this value.
        /// </summary>
        private static int s_DefineNumber_Node_ErrorExcept = -1;
        public static int DefineNumber_Node_ErrorExcept { get { doRefresh();
                                                                                return s_DefineNumber_Node_ErrorExcept; } }
        //'【定義　文字列　エラー例外　イベントログ】
        private const string c_ErrorExceptStrings_Node_EventLog = "ErrorExceptStrings_Node_EventLog";
        /// <summary>
        /// These are the Node event-log exception strings. They are cleared together with
        /// s_TBLErrorExcepts_Node_EventLog whenever they are replaced.
        /// </summary>
        private static string[] s_ErrorExceptStrings_Node_EventLog = null;
        public static string[] ErrorExceptStrings_Node_EventLog { get { doRefresh();
                                                                                            return s_ErrorExceptStrings_Node_EventLog; } }
        private static TBLErrorExcept_EventLog[] s_TBLErrorExcepts_Node_EventLog = null;
        /// <summary>
        /// It uses the same lazy cache pattern as the condition getters, but with
        /// TBLErrorExcept_EventLog objects.
        /// </summary>
        public static TBLErrorExcept_EventLog[] TBLErrorExcepts_Node_EventLog
        {
            get
            {
                doRefresh();
                if (s_TBLErrorExcepts_Node_EventLog == null)
                {
                    s_TBLErrorExcepts_Node_EventLog = GetTBLErrorExcepts_EventLog(s_ErrorExceptStrings_Node_EventLog);
                }
                return s_TBLErrorExcepts_Node_EventLog;
            }
        }

        /// <summary>
        /// It builds one TBLErrorExcept_EventLog per input string. The Node and Owner exception
        /// event-log getters both call it.
        /// </summary>
        private static TBLErrorExcept_EventLog[] GetTBLErrorExcepts_EventLog(string[] inErrorExceptStrings)
        {
            TBLErrorExcept_EventLog[] _tblErrorExcept_EventLogs;
            _tblErrorExcept_EventLogs = new TBLErrorExcept_EventLog[inErrorExceptStrings.Length];
            for (int ix = 0; ix < inErrorExceptStrings.Length; ix++)
            {
                _tblErrorExcept_EventLogs[ix] = new TBLErrorExcept_EventLog(inErrorExceptStrings[ix]);
            }
            return _tblErrorExcept_EventLogs;
        }


        //'【定義　文字列　エラー例外　テキストログ】
        private const string c_ErrorExceptStrings_Node_TextLog = "ErrorExceptStrings_Node_TextLog";
        /// <summary>
        /// These are the Node text-log exception strings, the second of the two Node exception
        /// lists.
        /// </summary>
        private static string[] s_ErrorExceptStrings_Node_TextLog = null;
        public static string[] ErrorExceptStrings_Node_TextLog { get { doRefresh();
                                                                                            return s_ErrorExceptStrings_Node_TextLog; } }
        private static TBLErrorExcept_TextLog[] s_TBLErrorExcepts_Node_TextLog = null;
        public static TBLErrorExcept_TextLog[] TBLErrorExcepts_Node_TextLog
        {
            get
            {
                doRefresh();
                if (s_TBLErrorExcepts_Node_TextLog == null)
                {
                    s_TBLErrorExcepts_Node_TextLog = GetTBLErrorExcepts_TextLog(s_ErrorExceptStrings_Node_TextLog);
                }
                return s_TBLErrorExcepts_Node_TextLog;
            }
        }


        /// <summary>
        /// It builds one TBLErrorExcept_TextLog per input string in input order. An empty input
        /// gives an empty array.
        /// </summary>
        private static TBLErrorExcept_TextLog[] GetTBLErrorExcepts_TextLog(string[] inErrorExceptStrings)
        {
            TBLErrorExcept_TextLog[] _tblErrorExcept_TextLogs;
            _tblErrorExcept_TextLogs = new TBLErrorExcept_TextLog[inErrorExceptStrings.Length];
            for (int ix = 0; ix < inErrorExceptStrings.Length; ix++)
            {
                _tblErrorExcept_TextLogs[ix] = new TBLErrorExcept_TextLog(inErrorExceptStrings[ix]);
            }
            return _tblErrorExcept_TextLogs;
        }


        //'【定義　番号　エラー条件】
        private const string c_DefineNumber_Owner_ErrorCondition = "DefineNumber_Owner_ErrorCondition";
        /// <summary>
        /// This is the Owner counterpart of s_DefineNumber_Node_ErrorCondition.
        /// Save_ErrorCondition_Owner compares only this number before writing the eight Owner
        /// condition lists.
        /// </summary>
        private static int s_DefineNumber_Owner_ErrorCondition = -1;
        public static int DefineNumber_Owner_ErrorCondition { get { doRefresh();
                                                                                    return s_DefineNumber_Owner_ErrorCondition; } }
        //'【定義　文字列　エラー条件　イベントログ】
        private const string c_ErrorConditionStrings_Owner_EventLog = "ErrorConditionStrings_Owner_EventLog";
        /// <summary>
        /// These are the Owner event-log condition strings. They are kept apart from the Node list
        /// even though both feed the same builder.
        /// </summary>
        private static string[] s_ErrorConditionStrings_Owner_EventLog = null;
        public static string[] ErrorConditionStrings_Owner_EventLog { get { doRefresh();
                                                                                            return s_ErrorConditionStrings_Owner_EventLog; } }

        /// <summary>
        /// It has the same element type and builder as the Node event-log cache but is a separate
        /// field. Clearing the Owner cache therefore leaves the Node cache intact, and the other
        /// way round.
        /// </summary>
        private static TBLErrorCondition_EventLog[] s_TBLErrorConditions_Owner_EventLog = null;
        public static TBLErrorCondition_EventLog[] TBLErrorConditions_Owner_EventLog
        {
            get
            {
                // The refresh comes first, so a reload triggered here also clears every other
                // cache, not just this one, because doLoad resets all twenty.
                doRefresh();
                if (s_TBLErrorConditions_Owner_EventLog == null)
                {
                    s_TBLErrorConditions_Owner_EventLog = GetTBLErrorConditions_EventLog(s_ErrorConditionStrings_Owner_EventLog);
                }
                return s_TBLErrorConditions_Owner_EventLog;
            }
        }


        //'【定義　文字列　エラー条件　テキストログ】
        private const string c_ErrorConditionStrings_Owner_TextLog = "ErrorConditionStrings_Owner_TextLog";
        /// <summary>
        /// These are the Owner text-log condition strings, read in doLoad and written in
        /// Save_ErrorCondition_Owner.
        /// </summary>
        private static string[] s_ErrorConditionStrings_Owner_TextLog = null;
        public static string[] ErrorConditionStrings_Owner_TextLog { get { doRefresh();
                                                                                        return s_ErrorConditionStrings_Owner_TextLog; } }
        private static TBLErrorCondition_TextLog[] s_TBLErrorConditions_Owner_TextLog = null;
        public static TBLErrorCondition_TextLog[] TBLErrorConditions_Owner_TextLog
        {
            get
            {
                doRefresh();
                if (s_TBLErrorConditions_Owner_TextLog == null)
                {
                    s_TBLErrorConditions_Owner_TextLog = GetTBLErrorConditions_TextLog(s_ErrorConditionStrings_Owner_TextLog);
                }
                return s_TBLErrorConditions_Owner_TextLog;
            }
        }


        //'【定義　文字列　エラー条件　CPUビジー状態】
        private const string c_ErrorConditionStrings_Owner_CPUBusy = "ErrorConditionStrings_Owner_CPUBusy";
        /// <summary>
        /// These are the Owner CPU-busy condition strings, paired with
        /// s_TBLErrorConditions_Owner_CPUBusy.
        /// </summary>
        private static string[] s_ErrorConditionStrings_Owner_CPUBusy = null;
        public static string[] ErrorConditionStrings_Owner_CPUBusy { get { doRefresh();
                                                                                      return s_ErrorConditionStrings_Owner_CPUBusy; } }
        private static TBLErrorCondition_CPUBusy[] s_TBLErrorConditions_Owner_CPUBusy = null;
        public static TBLErrorCondition_CPUBusy[] TBLErrorConditions_Owner_CPUBusy
        {
            get
            {
                doRefresh();
                if (s_TBLErrorConditions_Owner_CPUBusy == null)
                {
                    s_TBLErrorConditions_Owner_CPUBusy = GetTBLErrorConditions_CPUBusy(s_ErrorConditionStrings_Owner_CPUBusy);
                }
                return s_TBLErrorConditions_Owner_CPUBusy;
            }
        }


        //'【定義　文字列　エラー条件　カスタム】
        private const string c_ErrorConditionStrings_Owner_Custom = "ErrorConditionStrings_Owner_Custom";
        /// <summary>
        /// These are the Owner custom condition strings, paired with
        /// s_TBLErrorConditions_Owner_Custom.
        /// </summary>
        private static string[] s_ErrorConditionStrings_Owner_Custom = null;
        public static string[] ErrorConditionStrings_Owner_Custom { get { doRefresh();
                                                                                       return s_ErrorConditionStrings_Owner_Custom; } }

        private static TBLErrorCondition_Custom[] s_TBLErrorConditions_Owner_Custom = null;
        public static TBLErrorCondition_Custom[] TBLErrorConditions_Owner_Custom
        {
            get
            {
                doRefresh();
                if (s_TBLErrorConditions_Owner_Custom == null)
                {
                    s_TBLErrorConditions_Owner_Custom = GetTBLErrorConditions_Custom(s_ErrorConditionStrings_Owner_Custom);
                }
                return s_TBLErrorConditions_Owner_Custom;
            }
        }


        //'【定義　文字列　エラー条件　ディスクビジー】
        private const string c_ErrorConditionStrings_Owner_DiskBusy = "ErrorConditionStrings_Owner_DiskBusy";
        /// <summary>
        /// These are the Owner disk-busy condition strings, built into TBLErrorCondition_DiskBusy
        /// objects by the shared builder.
        /// </summary>
        private static string[] s_ErrorConditionStrings_Owner_DiskBusy = null;
        public static string[] ErrorConditionStrings_Owner_DiskBusy { get { doRefresh();
                                                                                          return s_ErrorConditionStrings_Owner_DiskBusy; } }
        private static TBLErrorCondition_DiskBusy[] s_TBLErrorConditions_Owner_DiskBusy = null;
        public static TBLErrorCondition_DiskBusy[] TBLErrorConditions_Owner_DiskBusy
        {
            get
            {
                doRefresh();
                if (s_TBLErrorConditions_Owner_DiskBusy == null)
                {
                    s_TBLErrorConditions_Owner_DiskBusy = GetTBLErrorConditions_DiskBusy(s_ErrorConditionStrings_Owner_DiskBusy);
                }
                return s_TBLErrorConditions_Owner_DiskBusy;
            }
        }


        //'【定義　文字列　エラー条件　ディスク容量】
        private const string c_ErrorConditionStrings_Owner_DiskSpace = "ErrorConditionStrings_Owner_DiskSpace";
        /// <summary>
        /// These are the Owner disk-space condition strings, built by
        /// GetTBLErrorConditions_DiskSpace.
        /// </summary>
        private static string[] s_ErrorConditionStrings_Owner_DiskSpace = null;
        public static string[] ErrorConditionStrings_Owner_DiskSpace { get { doRefresh();
                                                                                          return s_ErrorConditionStrings_Owner_DiskSpace; } }
        private static TBLErrorCondition_DiskSpace[] s_TBLErrorConditions_Owner_DiskSpace = null;
        public static TBLErrorCondition_DiskSpace[] TBLErrorConditions_Owner_DiskSpace
        {
            get
            {
                doRefresh();
                if (s_TBLErrorConditions_Owner_DiskSpace == null)
                {
                    s_TBLErrorConditions_Owner_DiskSpace = GetTBLErrorConditions_DiskSpace(s_ErrorConditionStrings_Owner_DiskSpace);
                }
                return s_TBLErrorConditions_Owner_DiskSpace;
            }
        }




        //'【定義　文字列　エラー条件　物理メモリー】
        private const string c_ErrorConditionStrings_Owner_PhysicalMemory = "ErrorConditionStrings_Owner_PhysicalMemory";
        /// <summary>
        /// These are the Owner physical-memory condition strings, built by
        /// GetTBLErrorConditions_PhysicalMemory.
        /// </summary>
        private static string[] s_ErrorConditionStrings_Owner_PhysicalMemory = null;
        public static string[] ErrorConditionStrings_Owner_PhysicalMemory { get { doRefresh();
                                                                                                  return s_ErrorConditionStrings_Owner_PhysicalMemory; } }
        private static TBLErrorCondition_PhysicalMemory[] s_TBLErrorConditions_Owner_PhysicalMemory = null;
        public static TBLErrorCondition_PhysicalMemory[] TBLErrorConditions_Owner_PhysicalMemory
        {
            get
            {
                doRefresh();
                if (s_TBLErrorConditions_Owner_PhysicalMemory == null)
                {
                    s_TBLErrorConditions_Owner_PhysicalMemory = GetTBLErrorConditions_PhysicalMemory(s_ErrorConditionStrings_Owner_PhysicalMemory);
                }
                return s_TBLErrorConditions_Owner_PhysicalMemory;
            }
        }
        
        
        //'【定義　文字列　エラー条件　仮想メモリー】
        private const string c_ErrorConditionStrings_Owner_VirtualMemory = "ErrorConditionStrings_Owner_VirtualMemory";
        /// <summary>
        /// These are the Owner virtual-memory condition strings, the last of the eight Owner
        /// condition lists.
        /// </summary>
        private static string[] s_ErrorConditionStrings_Owner_VirtualMemory = null;
        public static string[] ErrorConditionStrings_Owner_VirtualMemory { get { doRefresh();
                                                                                                  return s_ErrorConditionStrings_Owner_VirtualMemory; } }
        private static TBLErrorCondition_VirtualMemory[] s_TBLErrorConditions_Owner_VirtualMemory = null;
        public static TBLErrorCondition_VirtualMemory[] TBLErrorConditions_Owner_VirtualMemory
        {
            get
            {
                doRefresh();
                if (s_TBLErrorConditions_Owner_VirtualMemory == null)
                {
                    s_TBLErrorConditions_Owner_VirtualMemory = GetTBLErrorConditions_VirtualMemory(s_ErrorConditionStrings_Owner_VirtualMemory);
                }
                return s_TBLErrorConditions_Owner_VirtualMemory;
            }
        }



        //'【定義　番号　エラー例外】
        private const string c_DefineNumber_Owner_ErrorExcept = "DefineNumber_Owner_ErrorExcept";
        /// <summary>
        /// This number is the change marker for the Owner exception group, compared by
        /// Save_ErrorExcept_Owner.
        /// </summary>
        private static int s_DefineNumber_Owner_ErrorExcept = -1;
        public static int DefineNumber_Owner_ErrorExcept { get { doRefresh();
                                                                                 return s_DefineNumber_Owner_ErrorExcept; } }
        //'【定義　文字列　エラー例外　イベントログ】
        private const string c_ErrorExceptStrings_Owner_EventLog = "ErrorExceptStrings_Owner_EventLog";
        /// <summary>
        /// These are the Owner event-log exception strings, paired with
        /// s_TBLErrorExcepts_Owner_EventLog.
        /// </summary>
        private static string[] s_ErrorExceptStrings_Owner_EventLog = null;
        public static string[] ErrorExceptStrings_Owner_EventLog { get { doRefresh();
                                                                                            return s_ErrorExceptStrings_Owner_EventLog; } }
        private static TBLErrorExcept_EventLog[] s_TBLErrorExcepts_Owner_EventLog = null;
        public static TBLErrorExcept_EventLog[] TBLErrorExcepts_Owner_EventLog
        {
            get
            {
                doRefresh();
                if (s_TBLErrorExcepts_Owner_EventLog == null)
                {
                    s_TBLErrorExcepts_Owner_EventLog = GetTBLErrorExcepts_EventLog(s_ErrorExceptStrings_Owner_EventLog);
                }
                return s_TBLErrorExcepts_Owner_EventLog;
            }
        }

        //'【定義　文字列　エラー例外　テキストログ】
        private const string c_ErrorExceptStrings_Owner_TextLog = "ErrorExceptStrings_Owner_TextLog";
        /// <summary>
        /// These are the Owner text-log exception strings, paired with
        /// s_TBLErrorExcepts_Owner_TextLog.
        /// </summary>
        private static string[] s_ErrorExceptStrings_Owner_TextLog = null;
        public static string[] ErrorExceptStrings_Owner_TextLog { get { doRefresh();
                                                                                            return s_ErrorExceptStrings_Owner_TextLog; } }
        private static TBLErrorExcept_TextLog[] s_TBLErrorExcepts_Owner_TextLog = null;
        public static TBLErrorExcept_TextLog[] TBLErrorExcepts_Owner_TextLog
        {
            get
            {
                doRefresh();
                if (s_TBLErrorExcepts_Owner_TextLog == null)
                {
                    s_TBLErrorExcepts_Owner_TextLog = GetTBLErrorExcepts_TextLog(s_ErrorExceptStrings_Owner_TextLog);
                }
                return s_TBLErrorExcepts_Owner_TextLog;
            }
        }


        // news070604 added end

        //'【排他制御】
        private const string c_MutexString = "lorrevia.com.UCS.Common.INIDefineUp.Update";

        /// <summary>
        /// The static constructor runs once, before any static member is first used, so the fields
        /// hold file values rather than their -1 and null initializers. If loading throws here, the
        /// runtime wraps the error in a TypeInitializationException and later uses of the type fail
        /// as well.
        /// </summary>
        static INIDefineUp()
        {
            Reload();
        }

        //'**************************************************
        //'* ロ ー ド メ ソ ッ ド
        //'**************************************************
        public static void Reload()
        {
            // A new INIFile replaces the old one for the same folder path and c_FileName, with the
            // two false arguments passed as given. Reload does not take the WaitMutex itself;
            // Delete calls it while holding one.
            s_INIFile = new INIFile(UCSEnvironments.BRGEnvironments.INIFileFolderPath, c_FileName, false, false);
            // doLoad must come after the assignment, because it reads each key through s_INIFile.
            doLoad();
        }


        //'**************************************************
        //'* 読 み 込 み 処 理
        //'**************************************************
        private static void doLoad()
        {
            //'==================================================
            //'== 読 　 込　 　処　 　理
            //'==================================================

            //'INIFileUpload番号
            s_INIFileUploadNumber = s_INIFile[c_INIFileUploadNumber].GetIntSingleValue(-1);

            // news070604 added start

            //'定義　番号　エラー条件
            s_DefineNumber_Node_ErrorCondition = s_INIFile[c_DefineNumber_Node_ErrorCondition].GetIntSingleValue(-1);
            //'定義　文字列　エラー条件　イベントログ
            s_ErrorConditionStrings_Node_EventLog = s_INIFile[c_ErrorConditionStrings_Node_EventLog].Params;
            // doLoad keeps the same order for each of the twenty string lists: read the key's
            // Params into the field, then set its TBL cache to null. Without the reset, the TBL
            // getter would keep returning objects built from the previous file contents.
            s_TBLErrorConditions_Node_EventLog = null;

            //'定義　文字列　エラー条件　テキストログ
            s_ErrorConditionStrings_Node_TextLog = s_INIFile[c_ErrorConditionStrings_Node_TextLog].Params;
            // This is the same read-then-clear step for the Node text-log cache.
            s_TBLErrorConditions_Node_TextLog = null;


            //'定義　文字列　エラー条件　CPUビジー
            s_ErrorConditionStrings_Node_CPUBusy = s_INIFile[c_ErrorConditionStrings_Node_CPUBusy].Params;
            // The Node CPU-busy cache is cleared so its next read rebuilds from the strings just
            // read.
            s_TBLErrorConditions_Node_CPUBusy = null;

            //'定義　文字列　エラー条件　カスタム
            s_ErrorConditionStrings_Node_Custom = s_INIFile[c_ErrorConditionStrings_Node_Custom].Params;
            // The Node custom cache is cleared after its strings are replaced.
            s_TBLErrorConditions_Node_Custom = null;

            //'定義　文字列　エラー条件　ディスクビジー
            s_ErrorConditionStrings_Node_DiskBusy = s_INIFile[c_ErrorConditionStrings_Node_DiskBusy].Params;
            // The Node disk-busy cache is cleared after its strings are replaced.
            s_TBLErrorConditions_Node_DiskBusy = null;

            //'定義　文字列　エラー条件　ディスク容量
            s_ErrorConditionStrings_Node_DiskSpace = s_INIFile[c_ErrorConditionStrings_Node_DiskSpace].Params;
            // The Node disk-space cache is cleared after its strings are replaced.
            s_TBLErrorConditions_Node_DiskSpace = null;

            //'定義　文字列　エラー条件　物理メモリー
            s_ErrorConditionStrings_Node_PhysicalMemory = s_INIFile[c_ErrorConditionStrings_Node_PhysicalMemory].Params;
            // The Node physical-memory cache is cleared after its strings are replaced.
            s_TBLErrorConditions_Node_PhysicalMemory = null;

            //'定義　文字列　エラー条件　仮想メモリー
            s_ErrorConditionStrings_Node_VirtualMemory = s_INIFile[c_ErrorConditionStrings_Node_VirtualMemory].Params;
            // The Node virtual-memory cache is cleared. Next comes the Node exception number, read
            // with the same -1 argument as the other numbers.
            s_TBLErrorConditions_Node_VirtualMemory = null;


            //'定義　番号　エラー例外
            s_DefineNumber_Node_ErrorExcept = s_INIFile[c_DefineNumber_Node_ErrorExcept].GetIntSingleValue(-1);

            //'定義　文字列　エラー例外　イベントログ
            s_ErrorExceptStrings_Node_EventLog = s_INIFile[c_ErrorExceptStrings_Node_EventLog].Params;
            // The Node event-log exception cache is cleared after its strings are replaced.
            s_TBLErrorExcepts_Node_EventLog = null;

            //'定義　文字列　エラー例外　テキストログ
            s_ErrorExceptStrings_Node_TextLog = s_INIFile[c_ErrorExceptStrings_Node_TextLog].Params;
            // The Node text-log exception cache is cleared. The Owner block that follows repeats
            // the Node steps key for key.
            s_TBLErrorExcepts_Node_TextLog = null;

 
            //'定義　番号　エラー条件
            s_DefineNumber_Owner_ErrorCondition = s_INIFile[c_DefineNumber_Owner_ErrorCondition].GetIntSingleValue(-1);
            //'定義　文字列　エラー条件　イベントログ
            s_ErrorConditionStrings_Owner_EventLog = s_INIFile[c_ErrorConditionStrings_Owner_EventLog].Params;
            // The Owner event-log condition cache is cleared after its strings are replaced.
            s_TBLErrorConditions_Owner_EventLog = null;

            //'定義　文字列　エラー条件　テキストログ
            s_ErrorConditionStrings_Owner_TextLog = s_INIFile[c_ErrorConditionStrings_Owner_TextLog].Params;
            // The Owner text-log condition cache is cleared after its strings are replaced.
            s_TBLErrorConditions_Owner_TextLog = null;


            //'定義　文字列　エラー条件　CPUビジー
            s_ErrorConditionStrings_Owner_CPUBusy = s_INIFile[c_ErrorConditionStrings_Owner_CPUBusy].Params;
            // The Owner CPU-busy cache is cleared after its strings are replaced.
            s_TBLErrorConditions_Owner_CPUBusy = null;

            //'定義　文字列　エラー条件　カスタム
            s_ErrorConditionStrings_Owner_Custom = s_INIFile[c_ErrorConditionStrings_Owner_Custom].Params;
            // The Owner custom cache is cleared after its strings are replaced.
            s_TBLErrorConditions_Owner_Custom = null;

            //'定義　文字列　エラー条件　ディスクビジー
            s_ErrorConditionStrings_Owner_DiskBusy = s_INIFile[c_ErrorConditionStrings_Owner_DiskBusy].Params;
            // The Owner disk-busy cache is cleared after its strings are replaced.
            s_TBLErrorConditions_Owner_DiskBusy = null;

            //'定義　文字列　エラー条件　ディスク容量
            s_ErrorConditionStrings_Owner_DiskSpace = s_INIFile[c_ErrorConditionStrings_Owner_DiskSpace].Params;
            // The Owner disk-space cache is cleared after its strings are replaced.
            s_TBLErrorConditions_Owner_DiskSpace = null;

            //'定義　文字列　エラー条件　物理メモリー
            s_ErrorConditionStrings_Owner_PhysicalMemory = s_INIFile[c_ErrorConditionStrings_Owner_PhysicalMemory].Params;
            // The Owner physical-memory cache is cleared after its strings are replaced.
            s_TBLErrorConditions_Owner_PhysicalMemory = null;

            //'定義　文字列　エラー条件　仮想メモリー
            s_ErrorConditionStrings_Owner_VirtualMemory = s_INIFile[c_ErrorConditionStrings_Owner_VirtualMemory].Params;
            // The Owner virtual-memory cache is cleared. The Owner exception number is read next.
            s_TBLErrorConditions_Owner_VirtualMemory = null;

            //'定義　番号　エラー例外
            s_DefineNumber_Owner_ErrorExcept = s_INIFile[c_DefineNumber_Owner_ErrorExcept].GetIntSingleValue(-1);

            //'定義　文字列　エラー例外　イベントログ
            s_ErrorExceptStrings_Owner_EventLog = s_INIFile[c_ErrorExceptStrings_Owner_EventLog].Params;
            // The Owner event-log exception cache is cleared after its strings are replaced.
            s_TBLErrorExcepts_Owner_EventLog = null;

            //'定義　文字列　エラー例外　テキストログ
            s_ErrorExceptStrings_Owner_TextLog = s_INIFile[c_ErrorExceptStrings_Owner_TextLog].Params;
            // The Owner text-log exception cache is cleared. This is the last of the twenty pairs
            // doLoad resets.
            s_TBLErrorExcepts_Owner_TextLog = null;

            // news070604 added end
        }

        //'**************************************************
        //'* リ フ レ ッ シ ュ メ ソ ッ ド
        //'**************************************************
        public static void Refresh()
        {
            // Refresh only delegates to doRefresh, which lets a caller pick up file changes
            // without reading any property.
            doRefresh();
        }

        //'**************************************************
        //'* リ フ レ ッ シ ュ 処 理
        //'**************************************************
        private static void doRefresh()
        {
            // The WaitMutex is disposed when the using block ends, including on the early return
            // below and on an exception thrown by doLoad.
            using (new WaitMutex(c_MutexString))
            {
                //'==================================================
                //'== リ フ レ ッ シ ュ
                //'==================================================
                if (!s_INIFile.Refresh())
                {
                    // When s_INIFile.Refresh() returns false, the fields and caches are left
                    // exactly as they were and doLoad is skipped. Only a true result leads to a
                    // full reload.
                    return;
                }
                //'==================================================
                //'== 読 　 込　 　処　 　理
                //'==================================================
                doLoad();
            }
        }

        
        //'**************************************************
        //'* 保 存 処 理 （ INIFileUpload 番 号 ）
        //'**************************************************
        public static bool Save_INIFileUploadNumber(int inINIFileUploadNumber)
        {
            // This uses the same lock name as doRefresh, and the doRefresh call just below creates
            // a second WaitMutex with that name inside this block.
            using (new WaitMutex(c_MutexString))
            {
                //'==================================================
                //'カ レ ン ト ト ラ ン ザ ク シ ョ ン
                //'==================================================
                doRefresh();
                //'==================================================
                //'変 更 有 無
                //'==================================================
                if (s_INIFileUploadNumber == inINIFileUploadNumber)
                {
                    // When the number is unchanged, false is returned and neither the INIFile
                    // entry nor the file is touched.
                    return false;
                }

                //'==================================================
                //'設 定
                //'==================================================
                s_INIFile[c_INIFileUploadNumber].SetIntSingleValue(inINIFileUploadNumber);
                // The field is updated along with the INIFile entry, so a read in this process
                // returns the new number even before the next refresh.
                s_INIFileUploadNumber = inINIFileUploadNumber;

                //'==================================================
                //'保 存
                //'==================================================
                s_INIFile.Save(UCSEnvironments.SystemCD);
            }

            // A true result means the number differed, the entry was set and Save was called with
            // UCSEnvironments.SystemCD. Whatever Save reports is not looked at here.
            return true;
        }


        //'**************************************************
        //'* 保 存 処 理 （ Node側 エ ラ ー 条 件 ）
        //'**************************************************

        // news070604 added start

        public static bool Save_ErrorCondition_Node(		int		inDefineNumber_Node_ErrorCondition,
        													string[]	inErrorConditionStrings_EventLog,
        													string[]	inErrorConditionStrings_TextLog,
        													
        													string[]	inErrorConditionStrings_CPUBusy,
        													string[]	inErrorConditionStrings_Custom,
        													string[]	inErrorConditionStrings_DiskBusy,
        													string[]	inErrorConditionStrings_DiskSpace,
        													string[]	inErrorConditionStrings_PhysicalMemory,
        													string[]	inErrorConditionStrings_VirtualMemory)
        													{

            // The whole compare, write and save sequence runs under the c_MutexString lock, after
            // a refresh, so the comparison below uses the latest loaded number.
            using (new WaitMutex(c_MutexString))
            {
                //'==================================================
                //'カ レ ン ト ト ラ ン ザ ク シ ョ ン
                //'==================================================
                doRefresh();
                //'==================================================
                //'変 更 有 無
                //'==================================================
                if (s_DefineNumber_Node_ErrorCondition == inDefineNumber_Node_ErrorCondition)
                {
                    // Only the define number decides the outcome. If it equals the stored value,
                    // none of the eight lists is written even when they differ, and false is
                    // returned. A caller that changes any list must therefore also pass a new
                    // number.
                    return false;
                }

                //'==================================================
                //'設 定
                //'==================================================
                s_INIFile[c_DefineNumber_Node_ErrorCondition].SetIntSingleValue(inDefineNumber_Node_ErrorCondition);
                // The number is written first, and then each list is written to its INIFile key
                // and its field, with its TBL cache cleared.
                s_DefineNumber_Node_ErrorCondition = inDefineNumber_Node_ErrorCondition;
                
                //'==================================================
                //'エ ラ ー 条 件 イ ベ ン ト ロ グ
                //'==================================================
                s_INIFile[c_ErrorConditionStrings_Node_EventLog].Params = inErrorConditionStrings_EventLog;
                // The field keeps the caller's array, not a copy, so later changes to that array
                // by the caller show through ErrorConditionStrings_Node_EventLog. A null array is
                // stored as given, and the matching TBL getter then fails when the builder reads
                // Length.
                s_ErrorConditionStrings_Node_EventLog = inErrorConditionStrings_EventLog;
                // The cache is cleared so the next TBLErrorConditions_Node_EventLog read builds
                // objects from the new strings.
                s_TBLErrorConditions_Node_EventLog = null;


                //'==================================================
                //'エ ラ ー 条 件 テ キ ス ト ロ グ
                //'==================================================
                s_INIFile[c_ErrorConditionStrings_Node_TextLog].Params = inErrorConditionStrings_TextLog;
                s_ErrorConditionStrings_Node_TextLog = inErrorConditionStrings_TextLog;
                // The text-log cache is reset in the same way, so old TBLErrorCondition_TextLog
                // objects are not served after the save.
                s_TBLErrorConditions_Node_TextLog = null;



                //'==================================================
                //'エ ラ ー 条 件 C P U ビ ジ ー
                //'==================================================
                s_INIFile[c_ErrorConditionStrings_Node_CPUBusy].Params = inErrorConditionStrings_CPUBusy;
                s_ErrorConditionStrings_Node_CPUBusy = inErrorConditionStrings_CPUBusy;
                // The CPU-busy strings and cache are updated together, keeping the field and its
                // cache in step.
                s_TBLErrorConditions_Node_CPUBusy = null;

                //'==================================================
                //'エ ラ ー 条 件 カ ス タ ム
                //'==================================================
                s_INIFile[c_ErrorConditionStrings_Node_Custom].Params = inErrorConditionStrings_Custom;
                s_ErrorConditionStrings_Node_Custom = inErrorConditionStrings_Custom;
                // The custom strings are stored and their cache is cleared.
                s_TBLErrorConditions_Node_Custom = null;

                //'==================================================
                //'エ ラ ー 条 件 ディ ス ク ビ ジ ー
                //'==================================================
                s_INIFile[c_ErrorConditionStrings_Node_DiskBusy].Params = inErrorConditionStrings_DiskBusy;
                s_ErrorConditionStrings_Node_DiskBusy = inErrorConditionStrings_DiskBusy;
                // The disk-busy strings are stored and their cache is cleared.
                s_TBLErrorConditions_Node_DiskBusy = null;

                //'==================================================
                //'エ ラ ー 条 件 ディスク容量
                //'==================================================
                s_INIFile[c_ErrorConditionStrings_Node_DiskSpace].Params = inErrorConditionStrings_DiskSpace;
                s_ErrorConditionStrings_Node_DiskSpace = inErrorConditionStrings_DiskSpace;
                // The disk-space strings are stored and their cache is cleared.
                s_TBLErrorConditions_Node_DiskSpace = null;

                //'==================================================
                //'エ ラ ー 条 件 物 理 メ モ リ ー
                //'==================================================
                s_INIFile[c_ErrorConditionStrings_Node_PhysicalMemory].Params = inErrorConditionStrings_PhysicalMemory;
                s_ErrorConditionStrings_Node_PhysicalMemory = inErrorConditionStrings_PhysicalMemory;
                // The physical-memory strings are stored and their cache is cleared.
                s_TBLErrorConditions_Node_PhysicalMemory = null;

                //'==================================================
                //'エ ラ ー 条 件 仮 想 メ モ リ ー
                //'==================================================
                s_INIFile[c_ErrorConditionStrings_Node_VirtualMemory].Params = inErrorConditionStrings_VirtualMemory;
                s_ErrorConditionStrings_Node_VirtualMemory = inErrorConditionStrings_VirtualMemory;
                // The virtual-memory strings are stored and their cache is cleared. The file is
                // saved once below, after all eight lists are set.
                s_TBLErrorConditions_Node_VirtualMemory = null;

                //'==================================================
                //'保 存
                //'==================================================
                s_INIFile.Save(UCSEnvironments.SystemCD);
            }

            // true is returned once Save has been called and the WaitMutex from this method has
            // been disposed.
            return true;
        }

        
        //'**************************************************
        //'* 保 存 処 理 （ Node側 エ ラ ー 例 外 ）
        //'**************************************************
        public static bool Save_ErrorExcept_Node(		int		inDefineNumber_Node_ErrorExcept,
        													string[]	inErrorExceptStrings_EventLog,
        													string[]	inErrorExceptStrings_TextLog)
        													{
            // Save_ErrorExcept_Node follows the same lock, refresh and compare sequence as
            // Save_ErrorCondition_Node, but covers only the number and the two exception lists.
            using (new WaitMutex(c_MutexString))
            {
                //'==================================================
                //'カ レ ン ト ト ラ ン ザ ク シ ョ ン
                //'==================================================
                doRefresh();
                //'==================================================
                //'変 更 有 無
                //'==================================================
                if (s_DefineNumber_Node_ErrorExcept == inDefineNumber_Node_ErrorExcept)
                {
                    // An unchanged exception number means false is returned, and both exception
                    // lists are left unwritten even if they differ.
                    return false;
                }

                //'==================================================
                //'設 定
                //'==================================================
                s_INIFile[c_DefineNumber_Node_ErrorExcept].SetIntSingleValue(inDefineNumber_Node_ErrorExcept);
                // The field is set along with the INIFile entry so that the getters see the new
                // number at once.
                s_DefineNumber_Node_ErrorExcept = inDefineNumber_Node_ErrorExcept;
                
                //'==================================================
                //'エ ラ ー 例 外 イ ベ ン ト ロ グ
                //'==================================================
                s_INIFile[c_ErrorExceptStrings_Node_EventLog].Params = inErrorExceptStrings_EventLog;
                s_ErrorExceptStrings_Node_EventLog = inErrorExceptStrings_EventLog;
                // The Node event-log exception cache is cleared so it is rebuilt from the caller's
                // array.
                s_TBLErrorExcepts_Node_EventLog = null;
                
                //'==================================================
                //'エ ラ ー 例 外 テ キ ス ト ロ グ
                //'==================================================
                s_INIFile[c_ErrorExceptStrings_Node_TextLog].Params = inErrorExceptStrings_TextLog;
                s_ErrorExceptStrings_Node_TextLog = inErrorExceptStrings_TextLog;
                // The Node text-log exception cache is cleared, and then the file is saved once
                // below.
                s_TBLErrorExcepts_Node_TextLog = null;

                //'==================================================
                //'保 存
                //'==================================================
                s_INIFile.Save(UCSEnvironments.SystemCD);
            }

            // true means the number differed and Save was called.
            return true;
        }

        
        //'**************************************************
        //'* 保 存 処 理 （ Owner側 エ ラ ー 条 件 ）
        //'**************************************************
        public static bool Save_ErrorCondition_Owner(		int		inDefineNumber_Owner_ErrorCondition,
        													string[]	inErrorConditionStrings_EventLog,
        													string[]	inErrorConditionStrings_TextLog,
        													
        													string[]	inErrorConditionStrings_CPUBusy,
        													string[]	inErrorConditionStrings_Custom,
        													string[]	inErrorConditionStrings_DiskBusy,
        													string[]	inErrorConditionStrings_DiskSpace,
        													string[]	inErrorConditionStrings_PhysicalMemory,
        													string[]	inErrorConditionStrings_VirtualMemory)
        													{

            // Save_ErrorCondition_Owner mirrors Save_ErrorCondition_Node but writes the Owner
            // keys, fields and caches. The Node values are never touched here.
            using (new WaitMutex(c_MutexString))
            {
                //'==================================================
                //'カ レ ン ト ト ラ ン ザ ク シ ョ ン
                //'==================================================
                doRefresh();
                //'==================================================
                //'変 更 有 無
                //'==================================================
                if (s_DefineNumber_Owner_ErrorCondition == inDefineNumber_Owner_ErrorCondition)
                {
                    // The comparison uses only s_DefineNumber_Owner_ErrorCondition, so reusing the
                    // old number with new lists gives false and writes nothing.
                    return false;
                }

                //'==================================================
                //'設 定
                //'==================================================
                s_INIFile[c_DefineNumber_Owner_ErrorCondition].SetIntSingleValue(inDefineNumber_Owner_ErrorCondition);
                // The Owner condition number is written before the eight Owner lists.
                s_DefineNumber_Owner_ErrorCondition = inDefineNumber_Owner_ErrorCondition;
                
                //'==================================================
                //'エ ラ ー 条 件 イ ベ ン ト ロ グ
                //'==================================================
                s_INIFile[c_ErrorConditionStrings_Owner_EventLog].Params = inErrorConditionStrings_EventLog;
                s_ErrorConditionStrings_Owner_EventLog = inErrorConditionStrings_EventLog;
                // The Owner event-log condition cache is cleared so
                // TBLErrorConditions_Owner_EventLog rebuilds from the new strings.
                s_TBLErrorConditions_Owner_EventLog = null;


                //'==================================================
                //'エ ラ ー 条 件 テ キ ス ト ロ グ
                //'==================================================
                s_INIFile[c_ErrorConditionStrings_Owner_TextLog].Params = inErrorConditionStrings_TextLog;
                s_ErrorConditionStrings_Owner_TextLog = inErrorConditionStrings_TextLog;
                // The Owner text-log condition cache is cleared after storing the caller's array.
                s_TBLErrorConditions_Owner_TextLog = null;



                //'==================================================
                //'エ ラ ー 条 件 C P U ビ ジ ー
                //'==================================================
                s_INIFile[c_ErrorConditionStrings_Owner_CPUBusy].Params = inErrorConditionStrings_CPUBusy;
                s_ErrorConditionStrings_Owner_CPUBusy = inErrorConditionStrings_CPUBusy;
                // The Owner CPU-busy strings are stored and their cache is cleared.
                s_TBLErrorConditions_Owner_CPUBusy = null;

                //'==================================================
                //'エ ラ ー 条 件 カ ス タ ム
                //'==================================================
                s_INIFile[c_ErrorConditionStrings_Owner_Custom].Params = inErrorConditionStrings_Custom;
                s_ErrorConditionStrings_Owner_Custom = inErrorConditionStrings_Custom;
                // The Owner custom strings are stored and their cache is cleared.
                s_TBLErrorConditions_Owner_Custom = null;

                //'==================================================
                //'エ ラ ー 条 件 ディ ス ク ビ ジ ー
                //'==================================================
                s_INIFile[c_ErrorConditionStrings_Owner_DiskBusy].Params = inErrorConditionStrings_DiskBusy;
                s_ErrorConditionStrings_Owner_DiskBusy = inErrorConditionStrings_DiskBusy;
                // The Owner disk-busy strings are stored and their cache is cleared.
                s_TBLErrorConditions_Owner_DiskBusy = null;

                //'==================================================
                //'エ ラ ー 条 件 ディスク容量
                //'==================================================
                s_INIFile[c_ErrorConditionStrings_Owner_DiskSpace].Params = inErrorConditionStrings_DiskSpace;
                s_ErrorConditionStrings_Owner_DiskSpace = inErrorConditionStrings_DiskSpace;
                // The Owner disk-space strings are stored and their cache is cleared.
                s_TBLErrorConditions_Owner_DiskSpace = null;

                //'==================================================
                //'エ ラ ー 条 件 物 理 メ モ リ ー
                //'==================================================
                s_INIFile[c_ErrorConditionStrings_Owner_PhysicalMemory].Params = inErrorConditionStrings_PhysicalMemory;
                s_ErrorConditionStrings_Owner_PhysicalMemory = inErrorConditionStrings_PhysicalMemory;
                // The Owner physical-memory strings are stored and their cache is cleared.
                s_TBLErrorConditions_Owner_PhysicalMemory = null;

                //'==================================================
                //'エ ラ ー 条 件 仮 想 メ モ リ ー
                //'==================================================
                s_INIFile[c_ErrorConditionStrings_Owner_VirtualMemory].Params = inErrorConditionStrings_VirtualMemory;
                s_ErrorConditionStrings_Owner_VirtualMemory = inErrorConditionStrings_VirtualMemory;
                // The Owner virtual-memory strings are stored and their cache is cleared. The
                // single Save below then writes all the changes.
                s_TBLErrorConditions_Owner_VirtualMemory = null;

                //'==================================================
                //'保 存
                //'==================================================
                s_INIFile.Save(UCSEnvironments.SystemCD);
            }

            // true is returned once the Owner condition number differed and Save was called.
            return true;
        }

        
        //'**************************************************
        //'* 保 存 処 理 （ Owner側 エ ラ ー 例 外 ）
        //'**************************************************
        public static bool Save_ErrorExcept_Owner(		int		inDefineNumber_Owner_ErrorExcept,
        													string[]	inErrorExceptStrings_EventLog,
        													string[]	inErrorExceptStrings_TextLog)
        													{
            // Save_ErrorExcept_Owner uses the same sequence as Save_ErrorExcept_Node, applied to
            // the Owner exception number and its two lists.
            using (new WaitMutex(c_MutexString))
            {
                //'==================================================
                //'カ レ ン ト ト ラ ン ザ ク シ ョ ン
                //'==================================================
                doRefresh();
                //'==================================================
                //'変 更 有 無
                //'==================================================
                if (s_DefineNumber_Owner_ErrorExcept == inDefineNumber_Owner_ErrorExcept)
                {
                    // An unchanged Owner exception number returns false without writing either
                    // list.
                    return false;
                }

                //'==================================================
                //'設 定
                //'==================================================
                s_INIFile[c_DefineNumber_Owner_ErrorExcept].SetIntSingleValue(inDefineNumber_Owner_ErrorExcept);
                // The Owner exception number is written to both the INIFile entry and the field.
                s_DefineNumber_Owner_ErrorExcept = inDefineNumber_Owner_ErrorExcept;
                
                //'==================================================
                //'エ ラ ー 例 外 イ ベ ン ト ロ グ
                //'==================================================
                s_INIFile[c_ErrorExceptStrings_Owner_EventLog].Params = inErrorExceptStrings_EventLog;
                s_ErrorExceptStrings_Owner_EventLog = inErrorExceptStrings_EventLog;
                // The Owner event-log exception cache is cleared after storing the caller's array.
                s_TBLErrorExcepts_Owner_EventLog = null;
                
                //'==================================================
                //'エ ラ ー 例 外 テ キ ス ト ロ グ
                //'==================================================
                s_INIFile[c_ErrorExceptStrings_Owner_TextLog].Params = inErrorExceptStrings_TextLog;
                s_ErrorExceptStrings_Owner_TextLog = inErrorExceptStrings_TextLog;
                // The Owner text-log exception cache is cleared, and then the file is saved once
                // below.
                s_TBLErrorExcepts_Owner_TextLog = null;

                //'==================================================
                //'保 存
                //'==================================================
                s_INIFile.Save(UCSEnvironments.SystemCD);
            }

            // true is returned after Save has been called for the Owner exception group.
            return true;
        }

        // news070604 added end

        //'**************************************************
        //'* 削 除 処 理
        //'**************************************************
        public static void Delete()
        {
            // Delete holds the same lock name as the save methods while deleting, so a save and a
            // delete under this name do not interleave.
            using (new WaitMutex(c_MutexString))
            {
                // When s_INIFile.Delete() returns false, nothing is reloaded and every cached
                // value is kept.
                if (!s_INIFile.Delete())
                {
                    // This early return leaves s_INIFile as the same object.
                    return;
                }

                //'==================================================
                //'読 　 込　 　処　 　理
                //'==================================================
                Reload();
            }
        }
    }
}
