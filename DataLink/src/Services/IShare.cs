/*
 * Show shares a dictionary of named files and returns a bool, ShareSingleFile shares one path, and
 * a settable action covers completion.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DataLink.Services
{
    public interface IShare
    {
        Task<bool> Show(string title, string subject, string message, Dictionary<string, string> files);
        void ShareSingleFile(string title, string path);

        Action ShowShareModalCompletedAction { get; set;}
    }
}
