/*
 * Tracks one WebView2 download: its file name, a progress value and the download operation behind
 * it.
 */
using Microsoft.Web.WebView2.Core;
using System;

namespace TalroNix.Models
{
    public class DownloadModel
    {
        public string FileName { get; set; }
        public double Progress { get; set; }
        public CoreWebView2DownloadOperation Operation { get; set; }
    }
}
