/*
 * Moves the game's window, and optionally resizes it, through Win32 calls that find the window by
 * its title and then reposition it.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;
using System.Timers;

public class WindowResize : MonoBehaviour
{
    [DllImport("user32.dll")]
    private static extern bool SetWindowPos(IntPtr hwnd, int hWndInsertAfter, int x, int Y, int cx, int cy, int wFlags);

    [DllImport("user32.dll")]
    public static extern IntPtr FindWindow(string className, string windowName);

 
    public static void SetPosition(int x, int y, int resX = 0, int resY = 0)
    {
        IntPtr thisProgram = FindWindow(null, "Scavenger Sweeper");
        // A zero width or height sends flag 1 (SWP_NOSIZE), so the window only moves. For example,
        // SetPosition(10, 20) keeps the current size.
        SetWindowPos(thisProgram, 0, x, y, resX, resY, (resX * resY == 0) ? 1 : 0);
    }

    void Awake()
    {
    }
}
