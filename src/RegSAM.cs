namespace ZalsaNia.Planner.Deployment.Kernel.TX
{
    ///<summary>
    ///Specifies the access rights to use for a registry key.
    ///</summary>
    public enum RegSAM
    {
        /// <summary>
        /// 	Combines the STANDARD_RIGHTS_READ, KEY_QUERY_VALUE, KEY_ENUMERATE_SUB_KEYS, and KEY_NOTIFY values. (KEY_READ = 0x20019)
        /// </summary>
        Read = 0x20019,
        /// <summary>
        /// 	Combines the STANDARD_RIGHTS_WRITE, KEY_SET_VALUE, and KEY_CREATE_SUB_KEY access rights. (KEY_WRITE = 0x20006)
        /// </summary>
        Write = 0x20006,
        /// <summary>
        /// 	Combines the KEY_READ access right and the KEY_EXECUTE access right. The sam.h header file defines KEY_EXECUTE as equal to KEY_READ. (KEY_EXECUTE = KEY_READ)
        /// </summary>
        Execute = 0x20019,
        /// <summary>
        /// 	Combines all possible access rights. (KEY_ALL_ACCESS = 0xf003f)
        /// </summary>
        AllAccess = 0xf003f,




        /// <summary>
        /// 	Required to query the values of a registry key. (KEY_QUERY_VALUE = 0x0001)
        /// </summary>
        QueryValue = 0x0001,
        /// <summary>
        /// 	Required to create, delete, or set a registry value. (KEY_SET_VALUE = 0x0002)
        /// </summary>
        SetValue = 0x0002,
        /// <summary>
        /// 	Required to create a subkey of a registry key. (KEY_CREATE_SUB_KEY = 0x0004)
        /// </summary>
        CreateSubKey = 0x0004,
        /// <summary>
        /// 	Required to enumerate the subkeys of a registry key. (KEY_ENUMERATE_SUB_KEYS = 0x0008)
        /// </summary>
        EnumerateSubKeys = 0x0008,
        /// <summary>
        /// 	Required to request change notifications for a registry key or for subkeys of a registry key. (KEY_NOTIFY = 0x0010)
        /// </summary>
        Notify = 0x0010,
        /// <summary>
        /// 	Reserved for system use. (KEY_CREATE_LINK = 0x0020)
        /// </summary>
        CreateLink = 0x0020,
        /// <summary>
        /// 	Indicates that an application on 64-bit Windows should operate on the 32-bit registry view. This flag is ignored by 32-bit Windows. (KEY_WOW64_32KEY = 0x0200)
        /// </summary>
        WOW64_32Key = 0x0200,
        /// <summary>
        /// 	Indicates that an application on 64-bit Windows should operate on the 64-bit registry view. This flag is ignored by 32-bit Windows. (KEY_WOW64_64KEY = 0x0100)
        /// </summary>
        WOW64_64Key = 0x0100,
        /// <summary>
        /// 	Mask of both registry view flags. (KEY_WOW64_RES = 0x0300)
        /// </summary>
        WOW64_Res = 0x0300
    }
}
