// Stand-in for the Facebook SDK (Facebook.Unity), a sign-in/share service: Init marks the SDK ready; ShareLink records and logs the link and answers its callback with a successful share.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    /// <summary>A callback that receives a result of the SDK.</summary>
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    /// <summary>What every SDK answer carries.</summary>
    public interface IResult
    {
        /// <summary>The error text, or null when the call succeeded.</summary>
        string Error { get; }

        /// <summary>True when the user backed out.</summary>
        bool Cancelled { get; }
    }

    /// <summary>The answer to a share.</summary>
    public interface IShareResult : IResult
    {
        /// <summary>The id of the created post when the service reports one, else null.</summary>
        string PostId { get; }
    }

    public static class FB
    {
        /// <summary>Every link shared through ShareLink, in order.</summary>
        public static List<Uri> SharedLinks = new List<Uri>();

        public static bool IsInitialized { get; private set; }

        public static void Init()
        {
            IsInitialized = true;
            Debug.Log("FB: initialized");
        }

        /// <summary>
        /// Shares a link (the share dialog is taken as confirmed): records it in SharedLinks, logs
        /// it and answers callback with a successful result that carries no post id.
        /// </summary>
        public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            SharedLinks.Add(contentURL);
            Debug.Log("FB: sharing link " + contentURL
                + (string.IsNullOrEmpty(contentTitle) ? "" : " titled \"" + contentTitle + "\"")
                + (string.IsNullOrEmpty(contentDescription) ? "" : " described \"" + contentDescription + "\"")
                + (photoURL == null ? "" : " with photo " + photoURL));
            if (callback != null)
            {
                callback(new ShareResult());
            }
        }

        private class ShareResult : IShareResult
        {
            public string Error { get { return null; } }

            public bool Cancelled { get { return false; } }

            public string PostId { get { return null; } }
        }
    }
}
