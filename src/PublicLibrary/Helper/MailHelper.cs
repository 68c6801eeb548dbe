/*
 * Posts a mail's address, content and title as URL-encoded form fields to a URL and logs the HTTP
 * status. Failures, including the 10-second timeout, are logged and never thrown.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using UnityEngine;

namespace PublicLibrary.Helper
{
    public static class MailHelper
    {
        /// <summary>
        /// 以表单POST邮件地址、内容和标题到url
        /// </summary>
        public static void SendMail(string url, string address, string content, string title)
        {
            try
            {
                using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
                {
                    FormUrlEncodedContent form = new FormUrlEncodedContent(new Dictionary<string, string>
                    {
                        { "address", address },
                        { "content", content },
                        { "title", title },
                    });
                    // Blocks the calling thread until the response arrives or the timeout passes.
                    HttpResponseMessage response = client.PostAsync(url, form).GetAwaiter().GetResult();
                    // A non-success status such as 404 is only logged, because PostAsync does not
                    // throw on it.
                    Debug.Log("SendMail: " + (int)response.StatusCode);
                }
            }
            catch (Exception e)
            {
                Debug.LogError("SendMail failed: " + e.Message);
            }
        }
    }
}
