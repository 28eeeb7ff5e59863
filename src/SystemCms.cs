/*
 * Static helpers that read and write whole text files as UTF-8 and send a notice mail through the
 * SMTP settings in configuration.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net.Configuration;
using System.Net.Mail;
using System.Text;

/// <summary>
/// 系统公用方法:文件读写与邮件
/// </summary>
public class SystemCms
{
    public static string Read_File(string path)
    {
        return File.ReadAllText(path, Encoding.UTF8);
    }

    public static void CreateFile(string path, string text)
    {
        // UTF8Encoding(false) writes no byte-order mark, and WriteAllText replaces any existing
        // file.
        File.WriteAllText(path, text, new UTF8Encoding(false));
    }

    /// <summary>
    /// 通过 web.config 的 system.net/mailSettings 发送邮件,发不出时返回 false
    /// </summary>
    public static bool SendMail(string name, string content, string url)
    {
        try
        {
            // The mail goes from the configured From address to that same address, with name as
            // the subject and the url on a new line after the content.
            SmtpSection smtp = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
            using (SmtpClient client = new SmtpClient())
            using (MailMessage mail = new MailMessage(smtp.From, smtp.From, name, content + "\r\n" + url))
            {
                client.Send(mail);
            }
            return true;
        }
        catch (Exception)
        {
            // Every failure, a missing smtp section included, becomes false, so callers never see
            // the cause.
            return false;
        }
    }
}
