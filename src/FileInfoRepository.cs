/*
 * Returns a file's last write time in UTC, or null when no file exists at the path, passed through
 * FloorMilliseconds first.
 */
using FenvoRix.OnSite.Application.Common.Interfaces;
using FenvoRix.OnSite.Domain.Extensions;
using System;
using System.IO;

namespace FenvoRix.OnSite.Infrastructure
{
    public class FileInfoRepository : IFileInfoRepository
    {
        public DateTime? GetFileLastWriteTimeUtc(string fullFilePath)
        {
            if (!File.Exists(fullFilePath))
            {
                return null;
            }

            return File.GetLastWriteTimeUtc(fullFilePath).FloorMilliseconds();
        }
    }
}
