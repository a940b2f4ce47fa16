/*
 * Runs a license-related check only when a debugger is attached, m_b2 is set and LicenseValidator
 * reports a non-trial license. It hashes assembly names salted with a per-process random number
 * from LayoutCheckOnce. Then it walks adjacent stack frames, comparing caller and callee codes
 * against the LayoutCheckClass entries in m_listClass. A matching entry ends the check early.
 * Otherwise it loads an assembly embedded as a manifest resource and invokes its
 * LicenseManager.LicenseHashTable method through reflection, guarded by m_b3 so this runs at most
 * once per process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using Lorderia.Framework.Security;

internal sealed class LayoutChecker {
    private static List<LayoutCheckClass> m_listClass = new List<LayoutCheckClass>();

    internal LayoutChecker() {
    }

    private static int m_nVal2 = 0;

    private static bool m_b2;
    private static bool m_b3;

    /// <summary>
    /// The loop rejects 0, so the salt is chosen once and then returned unchanged. Hash codes built
    /// with it are therefore comparable only within the same process.
    /// </summary>
    internal static int LayoutCheckOnce() {
        while (m_nVal2 == 0) {
            m_nVal2 = new Random().Next();
        }
        return m_nVal2;
    }


    internal static void LayoutCheck() {
        Lorderia.Framework.LicenseValidator l = new Lorderia.Framework.LicenseValidator();

        if (Debugger.IsAttached && m_b2) {
            if (!l.bIsTrial()) {
                string strAssemblyName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Assembly.GetName().Name;
                // This code identifies callers in this assembly so they can be excluded in the
                // frame walk below.
                int iCurrentAssemblyCode = (strAssemblyName + LayoutCheckOnce()).GetHashCode();
                StackTrace t = new StackTrace();
                // Frame i+1 is the caller of frame i, so the loop looks at FrameCount minus 1
                // caller/callee pairs.
                for (int i = 0; i < t.FrameCount - 1; i++) {
                    StackFrame frame1 = t.GetFrame(i);
                    StackFrame frame2 = t.GetFrame(i + 1);

                    string strAssemblyName1 = frame1.GetMethod().DeclaringType.Assembly.GetName().Name;
                    string strAssemblyName2 = frame2.GetMethod().DeclaringType.Assembly.GetName().Name;

                    int iAssemblyCodeUpper = (strAssemblyName1 + LayoutCheckOnce()).GetHashCode();
                    int iAssemblyCodeLower = (strAssemblyName2 + LayoutCheckOnce()).GetHashCode();

                    // Only cross-assembly calls whose caller is outside this assembly are checked.
                    // The check returns when the callee assembly's entry lists the caller's code.
                    if (iAssemblyCodeUpper != iAssemblyCodeLower && iAssemblyCodeLower != iCurrentAssemblyCode) {
                        foreach (LayoutCheckClass item in m_listClass) {
                            if (iAssemblyCodeUpper == item.GetAssemblyCode()) {
                                foreach (int code1 in item.GetDeclareList()) {
                                    if (iAssemblyCodeLower == code1) {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                // This point is reached only when no frame pair matched an entry.
                Stream s = null;
                try {
                    s = typeof(Lorderia.Framework.LicenseValidator).Assembly.GetManifestResourceStream("Lorderia.Framework.Resources.Framework.dll");
                    byte[] b = new byte[s.Length];
                    s.Read(b, 0, (int)s.Length);
                    Assembly a = Assembly.Load(b);
                    object o = null;
                    Type t1 = a.GetType("Lorderia.Framework.Security.LicenseManager");
                    MethodInfo mi = t1.GetMethod("LicenseHashTable");
                    // m_b3 is set before Invoke, so the method is not invoked again even if this
                    // call throws.
                    if (!m_b3) {
                        m_b3 = true;
                        // The target object is null, so LicenseHashTable is invoked as a static
                        // method.
                        mi.Invoke(o, new object[] { ExcelLicenseProvider.GetFingerprint("Lorderia.Framework.Extender.dll") });
                    }

                }
                finally {
                    // The resource stream is closed even when loading or reflection throws.
                    if (s != null) {
                        s.Close();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Pairs the salted hash code of an assembly with a list of codes for the caller assemblies
    /// accepted for it in LayoutCheck.
    /// </summary>
    private sealed class LayoutCheckClass {
        private int m_nVal;
        private List<int> m_listint;

        public LayoutCheckClass() {
            m_listint = new List<int>();
        }

        public int GetAssemblyCode() {
            return m_nVal;
        }

        public void SetAssemblyCode(int t_qT3) {
            m_nVal = t_qT3;
        }
        public List<int> GetDeclareList() {
            return m_listint;
        }
    }
}
