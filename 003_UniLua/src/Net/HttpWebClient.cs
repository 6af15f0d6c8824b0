/*
 * Declares HTTPRequestCallback, a delegate taking an integer iRet and a response Stream.
 */
using Net;
using UnityEngine;

namespace Net
{
    public delegate void HTTPRequestCallback(int iRet, System.IO.Stream txt);

}
