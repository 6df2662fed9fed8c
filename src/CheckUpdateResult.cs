/*
 * Result of CheckIsUpdate: a status (default UnUpdate), a message, the temporary download folder
 * path and the trimmed update URL.
 */
using System;

namespace MemberClient
{
    public enum enCheckUpdateResult
    { 
        Update,
        UnUpdate,
        Exception
    }

    class CheckUpdateResult
    {
        public enCheckUpdateResult m_enCheckUpdateResult = enCheckUpdateResult.UnUpdate;
        public string m_szResultMsg = String.Empty;
        public string m_szUpdateDownloadFile = String.Empty;
        public string m_szUpdateDownUrl = String.Empty;
    }
}
