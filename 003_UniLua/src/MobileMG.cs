using UnityEngine;

/// <summary>
/// The phone's own services.
/// </summary>
public static class MobileMG
{
    /// <summary>Opens the mail app on a new mail (empty fields are left out).</summary>
    public static void SendEmail(string to, string subject, string body, string cc, string bcc)
    {
        string query = string.Empty;
        query += Field("cc", cc, query);
        query += Field("bcc", bcc, query);
        query += Field("subject", subject, query);
        query += Field("body", body, query);
        Application.OpenURL("mailto:" + to + query);
    }

    private static string Field(string name, string value, string query)
    {
        return string.IsNullOrEmpty(value) ? string.Empty : (query.Length == 0 ? "?" : "&") + name + "=" + System.Uri.EscapeDataString(value);
    }
}
