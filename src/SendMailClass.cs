/*
 * Opens the device's mail app through a mailto URL with a fixed subject and body, addressed either
 * to one recipient or to a comma-joined list.
 */
using UnityEngine;

public class SendMailClass : MonoBehaviour
{
    string email_string = "feedback@mail.example";
    string[] email_string_array = { "first@mail.example", "second@mail.example" };
    string subject_string = "Feedback of Sniper - Shoot to Kill";
    string body_string = "Place your feedback";

    public void sendEMailToSingleRecipient()
    {

        string email = email_string;
        string subject = EscapeURLFunction(subject_string);
        string body = EscapeURLFunction(body_string);
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);

    }

    //append each recipient email
    public void sendEMailToMultypleRecipient()
    {


        string email = string.Empty;

        foreach (string emailAddress in email_string_array)
        {

            // Every address is followed by a comma, including the last one.
            email += emailAddress + ",";

        }

        string subject = EscapeURLFunction(subject_string);

        string body = EscapeURLFunction(body_string);

        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);

    }

    string EscapeURLFunction(string url)
    {

        // EscapeURL encodes spaces as "+", which is replaced with %20, the percent form of a
        // space. For example, "Place your feedback" becomes "Place%20your%20feedback".
        return WWW.EscapeURL(url).Replace("+", "%20");

    }
}
