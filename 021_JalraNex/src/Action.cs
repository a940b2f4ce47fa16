/*
 * Names five actions, numbered 0 to 4 in declaration order.
 */
using System;

namespace JalraNex
{
    internal enum Action
    {
        Connect,
        Ready,
        DataManager,
        DataSend,
        MarkIndicate
    }
}
