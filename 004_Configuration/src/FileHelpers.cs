/*
 * Static helpers for relative paths, string format checks, size text, numbered names, and
 * comparing or copying files. The methods share no state. Only CopyDirectory calls itself, once
 * per subfolder, and the one-argument IncrementNumericSuffix passes an increment of 1 to the
 * two-argument form. GetRelativePath and CopyDirectory work on path strings split or joined at the
 * platform separator, while FilesAreEqual opens both files and reads them side by side in fixed
 * chunks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Configuration
{
  public static class FileHelpers
  {
    public static string GetRelativePath(string basePath, string targetPath)
    {
      string relativePath = string.Empty;
      // A target inside the base loses the base and its separator, so C:\a and C:\a\b\c.txt
      // give b\c.txt.
      if (targetPath.StartsWith(basePath + Path.DirectorySeparatorChar))
      {
        return targetPath.Substring(basePath.Length + 1);
      }
      string[] baseParts = basePath.Split(new char[]
      {
        Path.DirectorySeparatorChar
      });
      string[] targetParts = targetPath.Split(new char[]
      {
        Path.DirectorySeparatorChar
      });
      // Paths whose first parts differ, such as two different drive roots, have no shared start,
      // so the target comes back unchanged.
      if (baseParts.Length == 0 || targetParts.Length == 0 || baseParts[0] != targetParts[0])
      {
        return targetPath;
      }
      int common;
      // For example, base C:\a\b and target C:\a\c\d.txt split into [C:,a,b] and [C:,a,c,d.txt],
      // so this loop stops with common at 2, which gives one "..\", then "c\", then d.txt, making
      // ..\c\d.txt.
      for (common = 0; common < baseParts.Length && common < targetParts.Length; common++)
      {
        if (baseParts[common] != targetParts[common])
        {
          break;
        }
      }
      for (int i = 0; i < baseParts.Length - common; i++)
      {
        relativePath += "..\\";
      }
      for (int partIndex = common; partIndex < targetParts.Length - 1; partIndex++)
      {
        relativePath = relativePath + targetParts[partIndex] + "\\";
      }
      // A target that is the base itself or one of its parent folders has no name of its own
      // to add.
      if (common < targetParts.Length)
      {
        relativePath += targetParts[targetParts.Length - 1];
      }
      return relativePath;
    }

    public static bool IsValidHostname(string value)
    {
      bool result = true;
      // The check for a backslash at the start or end only runs for values longer than 255
      // characters.
      if (value.Length > 255)
      {
        if (value.StartsWith("\\") || value.EndsWith("\\"))
        {
          result = false;
        }
      }
      // After trimming, a value of one character or fewer fails, and any run of two or more
      // backslashes fails.
      value = value.Trim();
      if (value.Length > 1)
      {
        if (new Regex("\\\\{2,}").IsMatch(value))
        {
          result = false;
        }
      }
      else
      {
        result = false;
      }
      return result;
    }

    public static bool IsAlphanumericIdentifier(string value)
    {
      bool result = true;
      // Values of up to 260 characters are upper-cased so that lower-case letters pass too; only
      // digits, A-Z, backslash, underscore and colon are allowed, and an empty string passes.
      if (value.Length <= 260)
      {
        value = value.ToUpper();
        for (int i = 0; i < value.Length; i++)
        {
          if ((value[i] < '0' || value[i] > '9') && (value[i] < 'A' || value[i] > 'Z') && (value[i] != '\\' && value[i] != '_' && value[i] != ':'))
          {
            result = false;
            break;
          }
        }
      }
      else
      {
        result = false;
      }
      return result;
    }

    public static bool MatchesPattern(string value)
    {
      bool result = true;
      // The value needs more than 10 characters and, anywhere in it, two digits followed by two
      // letters in either case, as in "ab12cdefghi".
      if (value.Length > 10)
      {
        value = value.ToUpper();
        result = new Regex("[0-9]{2}[A-Z]{2}").IsMatch(value);
      }
      else
      {
        result = false;
      }
      return result;
    }

    public static string FormatByteSize(long size)
    {
      // Integer division truncates, so 1536 gives "1 KB"; MB is the largest unit, and negative
      // sizes fall into the bytes case.
      if (size < 1024L)
      {
        return size.ToString() + " bytes";
      }
      if (size < 1048576L)
      {
        return (size / 1024L).ToString() + " KB";
      }
      return (size / 1048576L).ToString() + " MB";
    }

    public static string IncrementNumericSuffix(string value)
    {
      return IncrementNumericSuffix(value, 1);
    }

    public static string IncrementNumericSuffix(string value, int increment)
    {
      string digits = "";
      // The loop collects the trailing run of characters from '0' to '9', because '/' and ':' sit
      // just outside that range.
      for (int i = value.Length - 1; i >= 0; i--)
      {
        if (value[i] <= '/')
        {
          break;
        }
        if (value[i] >= ':')
        {
          break;
        }
        char digit = value[i];
        digits = digit.ToString() + digits;
      }
      int leadingZeros = 0;
      int originalLength = digits.Length;
      int j = 0;
      // Leading zeros are counted so that the width of the number can be kept.
      while (j < digits.Length)
      {
        if (digits[j] != '0')
        {
          break;
        }
        leadingZeros++;
        j++;
      }
      string prefix = value.Substring(0, value.Length - digits.Length);
      long number = Encoder.ParseInt64(digits) + (long)increment;
      digits = number.ToString();
      // For example, "file009" becomes "file010", while "file9" becomes "file10"; PadLeft never
      // shortens, so "099" becomes "100".
      if (leadingZeros > 0)
      {
        digits = digits.PadLeft(originalLength, '0');
      }
      return prefix + digits;
    }

    public static bool FilesAreEqual(FileInfo first, FileInfo second)
    {
      int chunkSize = 100;
      // Files of different lengths are unequal without being read, and the same path, ignoring
      // case, counts as equal without being read.
      if (first.Length != second.Length)
      {
        return false;
      }
      if (string.Equals(first.FullName, second.FullName, StringComparison.OrdinalIgnoreCase))
      {
        return true;
      }
      // For example, a 250-byte file takes three reads of up to 100 bytes.
      int chunkCount = (int)Math.Ceiling((double)first.Length / (double)chunkSize);
      using (FileStream firstStream = first.OpenRead())
      {
        using (FileStream secondStream = second.OpenRead())
        {
          byte[] firstBuffer = new byte[chunkSize];
          byte[] secondBuffer = new byte[chunkSize];
          for (int i = 0; i < chunkCount; i++)
          {
            int firstRead = firstStream.Read(firstBuffer, 0, chunkSize);
            int secondRead = secondStream.Read(secondBuffer, 0, chunkSize);
            // Only the bytes that both reads returned are compared.
            if (firstRead > 0 && secondRead > 0)
            {
              int compareLength = Math.Min(firstRead, secondRead);
              for (int k = 0; k < compareLength; k++)
              {
                if (firstBuffer[k] != secondBuffer[k])
                {
                  firstStream.Close();
                  secondStream.Close();
                  return false;
                }
              }
            }
          }
          firstStream.Close();
          secondStream.Close();
        }
      }
      return true;
    }

    /// <summary>
    /// Existing files at the destination are overwritten. Any exception, here or in a subfolder,
    /// makes the result false, and files already copied stay where they are.
    /// </summary>
    public static bool CopyDirectory(string sourceDirectory, string destinationDirectory, bool recursive = true)
    {
      bool result;
      try
      {
        DirectoryInfo sourceInfo = new DirectoryInfo(sourceDirectory);
        if (!sourceInfo.Exists)
        {
          result = false;
          return result;
        }
        // The subfolder list is taken before the destination is created, so a destination made
        // inside the source is not in the list.
        DirectoryInfo[] directories = sourceInfo.GetDirectories();
        Directory.CreateDirectory(destinationDirectory);
        FileInfo[] files = sourceInfo.GetFiles();
        for (int i = 0; i < files.Length; i++)
        {
          FileInfo fileInfo = files[i];
          string destFileName = Path.Combine(destinationDirectory, fileInfo.Name);
          fileInfo.CopyTo(destFileName, true);
        }
        if (recursive)
        {
          DirectoryInfo[] subDirectories = directories;
          for (int i = 0; i < subDirectories.Length; i++)
          {
            DirectoryInfo subDirectory = subDirectories[i];
            string subDestination = Path.Combine(destinationDirectory, subDirectory.Name);
            // A failing subfolder stops the copy of the folders that come after it.
            if (!CopyDirectory(subDirectory.FullName, subDestination, recursive))
            {
              result = false;
              return result;
            }
          }
        }
        result = true;
      }
      catch
      {
        result = false;
      }
      return result;
    }
  }
}
