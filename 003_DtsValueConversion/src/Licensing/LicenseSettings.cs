/*
 * Fills the nested reader's fields from three configuration sections, each fetched through the
 * load context and read in turn into one reused section variable. Every key is a numbered entry in
 * the shared string table. Values are converted with bool.Parse, Convert.ToInt32, Enum.Parse or a
 * fixed-position date split. Reads follow a few shapes: unguarded reads whose parse errors escape
 * the method; guarded reads with a default for missing or malformed input; and guarded reads whose
 * empty catch leaves the field as it was. The method stops at the first exception that escapes, so
 * fields read after that point keep their earlier values.
 */
using HpUykBTYAoCJfjQNJa6;

namespace Licensing
{
    internal sealed partial class LicenseSettings
    {
        internal sealed partial class LicenseReader
        {
            /// <summary>
            /// Reads all settings in one pass and reports failure only through exceptions from the
            /// unguarded reads. The attribute stops the JIT from inlining this method into its
            /// callers.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void LoadSettings(LicenseSettings.LoadContext context)
            {
                // First section: every read up to the second section fetch comes from here. The
                // returned section is used without a null check, so the context must be able to
                // supply it.
                LicenseSettings.ConfigSection section = context.Ylv8IaS4uk().OR5HRJKRFH(StringTable.Lookup.avhqSRFmA(10968));
                // Required flag with no try block. A missing key makes bool.Parse throw
                // ArgumentNullException, and text other than true or false throws FormatException;
                // either one aborts the load before any later field is set. bool.Parse ignores
                // case and surrounding whitespace, so " TRUE " yields true.
                qLHEPtXVDG = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11004)));
                // Guarded shape used through most of the method. A null value takes the else
                // default, and malformed text such as "yes" throws FormatException, which the
                // catch turns into that same default, here false.
                try
                {
                    // The key is looked up twice, once for the null test and once for the value,
                    // so the null test protects the parse only if both lookups return the same
                    // text.
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11172)) != null)
                    {
                        OR0EjfOSu7 = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11172)));
                    }
                    else
                    {
                        OR0EjfOSu7 = false;
                    }
                }
                catch
                {
                    OR0EjfOSu7 = false;
                }
                // Same guarded read with a false default. "False", "false" and " false " all
                // parse; "0" does not, so it falls back to false through the catch.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11204)) != null)
                    {
                        D30EUTQ1gI = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11204)));
                    }
                    else
                    {
                        D30EUTQ1gI = false;
                    }
                }
                catch
                {
                    D30EUTQ1gI = false;
                }
                // Unlike the reads around it, this flag defaults to true, both when the key is
                // absent and when its text cannot be parsed.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11066)) != null)
                    {
                        YI2E8TySZH = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11066)));
                    }
                    else
                    {
                        YI2E8TySZH = true;
                    }
                }
                catch
                {
                    YI2E8TySZH = true;
                }
                // False-default guarded read. A value like "1" lands in the catch, so numeric
                // flags are not accepted by any of these bool reads.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11122)) != null)
                    {
                        N8qEEg4otK = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11122)));
                    }
                    else
                    {
                        N8qEEg4otK = false;
                    }
                }
                catch
                {
                    N8qEEg4otK = false;
                }
                // Cleared on every load and fed by no key here, so a value from an earlier call
                // never survives this method.
                mbUE1hBYkZ = "";
                // String reads skip parsing, so this catch matters only if the lookup itself
                // throws. An absent key becomes the empty string rather than null, so callers can
                // use the field without a null test.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11280)) != null)
                    {
                        I8JEmlj9V2 = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11280));
                    }
                    else
                    {
                        I8JEmlj9V2 = "";
                    }
                }
                catch
                {
                    I8JEmlj9V2 = "";
                }
                // Another string read normalised to the empty string when the key is absent.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11300)) != null)
                    {
                        pgKENmZjER = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11300));
                    }
                    else
                    {
                        pgKENmZjER = "";
                    }
                }
                catch
                {
                    pgKENmZjER = "";
                }
                // Third string read of this kind; the stored text is taken as-is, with no
                // trimming.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11320)) != null)
                    {
                        coZEZbeuTy = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11320));
                    }
                    else
                    {
                        coZEZbeuTy = "";
                    }
                }
                catch
                {
                    coZEZbeuTy = "";
                }
                // Null-checked but outside any try. A missing key gives false, while a present but
                // malformed value throws out of the method and leaves every later field unread.
                if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11496)) != null)
                {
                    iSDE7elOpR = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11496)));
                }
                else
                {
                    iSDE7elOpR = false;
                }
                // Same unguarded shape as the read just above.
                if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11538)) != null)
                {
                    PAvEexSYBo = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11538)));
                }
                else
                {
                    PAvEexSYBo = false;
                }
                // The catch here is empty, so malformed text leaves the field with whatever it
                // held before the call rather than the true used for an absent key. An absent key
                // and a bad value therefore give different results.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11578)) != null)
                    {
                        jy1Ef7efxo = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11578)));
                    }
                    else
                    {
                        jy1Ef7efxo = true;
                    }
                }
                catch
                {
                }
                // Empty-catch read with a false default for an absent key; malformed text keeps
                // the prior value.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11622)) != null)
                    {
                        qljEI1TlFd = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11622)));
                    }
                    else
                    {
                        qljEI1TlFd = false;
                    }
                }
                catch
                {
                }
                // Missing and malformed input both give false.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11660)) != null)
                    {
                        N3uEMDIxd5 = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11660)));
                    }
                    else
                    {
                        N3uEMDIxd5 = false;
                    }
                }
                catch
                {
                    N3uEMDIxd5 = false;
                }
                // Empty-catch read again: an absent key gives true, malformed text keeps the prior
                // value.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11734)) != null)
                    {
                        a9VEpbL0ne = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11734)));
                    }
                    else
                    {
                        a9VEpbL0ne = true;
                    }
                }
                catch
                {
                }
                // Fully defaulted read: false for both the absent and the malformed case.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11784)) != null)
                    {
                        SUQEK6UVve = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11784)));
                    }
                    else
                    {
                        SUQEK6UVve = false;
                    }
                }
                catch
                {
                    SUQEK6UVve = false;
                }
                // Defaults to true in both branches. It sits among false-default reads, so check
                // each block's default on its own when editing.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11822)) != null)
                    {
                        IqaE9YVAFL = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11822)));
                    }
                    else
                    {
                        IqaE9YVAFL = true;
                    }
                }
                catch
                {
                    IqaE9YVAFL = true;
                }
                // Guarded read with a false default in both places.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11868)) != null)
                    {
                        MYREFFrnif = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11868)));
                    }
                    else
                    {
                        MYREFFrnif = false;
                    }
                }
                catch
                {
                    MYREFFrnif = false;
                }
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11904)) != null)
                    {
                        E2mE0fVjEd = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11904)));
                    }
                    else
                    {
                        E2mE0fVjEd = false;
                    }
                }
                catch
                {
                    E2mE0fVjEd = false;
                }
                // False-default guarded read; like every guarded bool read, whitespace around the
                // value is tolerated by bool.Parse.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11942)) != null)
                    {
                        qSFEAwl8MT = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11942)));
                    }
                    else
                    {
                        qSFEAwl8MT = false;
                    }
                }
                catch
                {
                    qSFEAwl8MT = false;
                }
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11988)) != null)
                    {
                        sP5EycYIPj = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(11988)));
                    }
                    else
                    {
                        sP5EycYIPj = false;
                    }
                }
                catch
                {
                    sP5EycYIPj = false;
                }
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12026)) != null)
                    {
                        whEEOO8Ye1 = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12026)));
                    }
                    else
                    {
                        whEEOO8Ye1 = false;
                    }
                }
                catch
                {
                    whEEOO8Ye1 = false;
                }
                // False default in both branches.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12062)) != null)
                    {
                        NlGEHkCOIM = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12062)));
                    }
                    else
                    {
                        NlGEHkCOIM = false;
                    }
                }
                catch
                {
                    NlGEHkCOIM = false;
                }
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12104)) != null)
                    {
                        PNmEBggd5m = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12104)));
                    }
                    else
                    {
                        PNmEBggd5m = false;
                    }
                }
                catch
                {
                    PNmEBggd5m = false;
                }
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12142)) != null)
                    {
                        TX1E2F53A6 = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12142)));
                    }
                    else
                    {
                        TX1E2F53A6 = false;
                    }
                }
                catch
                {
                    TX1E2F53A6 = false;
                }
                // True-default read; both the else branch and the catch agree.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12174)) != null)
                    {
                        nDOEvkQb9k = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12174)));
                    }
                    else
                    {
                        nDOEvkQb9k = true;
                    }
                }
                catch
                {
                    nDOEvkQb9k = true;
                }
                // Another true default for both the absent and the malformed case.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12206)) != null)
                    {
                        gKxEcAAyNc = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12206)));
                    }
                    else
                    {
                        gKxEcAAyNc = true;
                    }
                }
                catch
                {
                    gKxEcAAyNc = true;
                }
                // False-default guarded read.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12282)) != null)
                    {
                        OjKEiMnMM9 = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12282)));
                    }
                    else
                    {
                        OjKEiMnMM9 = false;
                    }
                }
                catch
                {
                    OjKEiMnMM9 = false;
                }
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12346)) != null)
                    {
                        jTJEW3yJyk = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12346)));
                    }
                    else
                    {
                        jTJEW3yJyk = false;
                    }
                }
                catch
                {
                    jTJEW3yJyk = false;
                }
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12396)) != null)
                    {
                        i9hEYfDRev = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12396)));
                    }
                    else
                    {
                        i9hEYfDRev = false;
                    }
                }
                catch
                {
                    i9hEYfDRev = false;
                }
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12460)) != null)
                    {
                        oOBEk7ds0u = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12460)));
                    }
                    else
                    {
                        oOBEk7ds0u = false;
                    }
                }
                catch
                {
                    oOBEk7ds0u = false;
                }
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12524)) != null)
                    {
                        kPJE3By6Py = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12524)));
                    }
                    else
                    {
                        kPJE3By6Py = false;
                    }
                }
                catch
                {
                    kPJE3By6Py = false;
                }
                // True default for absent and malformed values.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12582)) != null)
                    {
                        u8eEVkG7Gm = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12582)));
                    }
                    else
                    {
                        u8eEVkG7Gm = true;
                    }
                }
                catch
                {
                    u8eEVkG7Gm = true;
                }
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12628)) != null)
                    {
                        tFMECmJJDc = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12628)));
                    }
                    else
                    {
                        tFMECmJJDc = false;
                    }
                }
                catch
                {
                    tFMECmJJDc = false;
                }
                // Integer read. A present "12" gives 12, while an absent key or non-numeric text
                // such as "abc" gives 9, the second through FormatException. Text beyond the Int32
                // range throws OverflowException and also yields 9. Surrounding whitespace is
                // accepted, but "12.5" is not.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12696)) != null)
                    {
                        obvErvJPM3 = System.Convert.ToInt32(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12696)));
                    }
                    else
                    {
                        obvErvJPM3 = 9;
                    }
                }
                catch
                {
                    obvErvJPM3 = 9;
                }
                // Back to bool reads with a false default.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12776)) != null)
                    {
                        xJnESw2nOk = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12776)));
                    }
                    else
                    {
                        xJnESw2nOk = false;
                    }
                }
                catch
                {
                    xJnESw2nOk = false;
                }
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12872)) != null)
                    {
                        XwfEg8OC6v = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12872)));
                    }
                    else
                    {
                        XwfEg8OC6v = false;
                    }
                }
                catch
                {
                    XwfEg8OC6v = false;
                }
                // True default for absent and malformed input.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12958)) != null)
                    {
                        nrfEbynC4k = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(12958)));
                    }
                    else
                    {
                        nrfEbynC4k = true;
                    }
                }
                catch
                {
                    nrfEbynC4k = true;
                }
                // Empty-catch read: an absent key gives true, and unparsable text leaves the field
                // unchanged.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13010)) != null)
                    {
                        Di3ETH4wal = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13010)));
                    }
                    else
                    {
                        Di3ETH4wal = true;
                    }
                }
                catch
                {
                }
                // Same as the previous block: true when absent, unchanged when malformed.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13062)) != null)
                    {
                        D21EXEw5Cb = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13062)));
                    }
                    else
                    {
                        D21EXEw5Cb = true;
                    }
                }
                catch
                {
                }
                // Unguarded read with a true default. Present but malformed text throws out of the
                // method.
                if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13268)) != null)
                {
                    ty7EwK9X0V = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13268)));
                }
                else
                {
                    ty7EwK9X0V = true;
                }
                // Assigned directly with no null check or default, so these three fields hold null
                // whenever their keys are absent.
                g5qEdx69WF = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13360));
                wpGEQKssUa = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13430));
                ae5ExgWmNv = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13510));
                // Guarded string read with an empty-string fallback.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13550)) != null)
                    {
                        sZSEtPJNTn = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13550));
                    }
                    else
                    {
                        sZSEtPJNTn = "";
                    }
                }
                catch
                {
                    sZSEtPJNTn = "";
                }
                // Reads once and swaps null for the empty string afterwards. The effect matches
                // the check-then-read blocks but needs only one lookup.
                try
                {
                    KMlE5wlb3f = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13484));
                    if (KMlE5wlb3f == null)
                    {
                        KMlE5wlb3f = "";
                    }
                }
                catch
                {
                    KMlE5wlb3f = "";
                }
                // Empty-string fallback when the key is absent.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13872)) != null)
                    {
                        olmE4tWo15 = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13872));
                    }
                    else
                    {
                        olmE4tWo15 = "";
                    }
                }
                catch
                {
                    olmE4tWo15 = "";
                }
                // Direct read, so this field can be null.
                QM6EsOHJSo = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13590));
                // Single-lookup read with an empty-string fallback.
                try
                {
                    hLMEL36vc7 = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13658));
                    if (hLMEL36vc7 == null)
                    {
                        hLMEL36vc7 = "";
                    }
                }
                catch
                {
                    hLMEL36vc7 = "";
                }
                // Required flag with no guard. An absent or malformed value stops the load here,
                // so the pair collection below is not filled.
                W4nEGjU0JO = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13708)));
                // Assigned only for a present, non-empty value; otherwise the field keeps its
                // prior value and is not reset. Non-empty text that is not true or false still
                // throws, because there is no catch.
                if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13768)) != null && section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13768)).Length > 0)
                {
                    J6BEoGxlhV = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13768)));
                }
                // The raw value, possibly null, is handed to another object's method instead of
                // being stored in a field here.
                vLsEhuKnWw.TScJCv1jWT(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13808)));
                UwpEDJXXkX = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13830));
                // The pairs arrive as one pipe-separated string that alternates keys and values.
                string mappingText = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(13944));
                // Split keeps empty entries, so "a||b|c" gives four parts and the pairs ("a","")
                // and ("b","c"). A null value makes Split throw NullReferenceException, which
                // leaves the method because there is no try.
                string[] mappingParts = mappingText.Split(new char[]{'|'});
                // Integer division drops an unpaired trailing entry, so five parts give two pairs
                // and the fifth part is ignored. An empty value splits into one empty part, which
                // adds no pair.
                for (int i = 0; i < mappingParts.Length / 2; i++)
                {
                    // Keys come from even indexes and values from odd ones. Both receive the same
                    // two replacements in sequence, so the second Replace sees the output of the
                    // first. This method does not clear the collection before adding.
                    vFPjGsX2Ro.Add(
                    (object)mappingParts[i * 2].Replace(StringTable.Lookup.avhqSRFmA(13900), StringTable.Lookup.avhqSRFmA(2408)).Replace(StringTable.Lookup.avhqSRFmA(13916), StringTable.Lookup.avhqSRFmA(1168)),
                    (object)mappingParts[i * 2 + 1].Replace(StringTable.Lookup.avhqSRFmA(13900), StringTable.Lookup.avhqSRFmA(2408)).Replace(StringTable.Lookup.avhqSRFmA(13916), StringTable.Lookup.avhqSRFmA(1168))
                    );
                }
                // Required flag and the last read from the first section.
                EZNjgFARwA = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14002)));
                // Switches to the second section. The variable is reused, so every read until the
                // next switch comes from this section.
                section = context.Ylv8IaS4uk().OR5HRJKRFH(StringTable.Lookup.avhqSRFmA(14066));
                // True default for absent and malformed input.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15584)) != null)
                    {
                        tWPjK1DEGp = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15584)));
                    }
                    else
                    {
                        tWPjK1DEGp = true;
                    }
                }
                catch
                {
                    tWPjK1DEGp = true;
                }
                // No else branch: an absent key leaves the field unchanged. The catch, which sets
                // the empty string, is reached only if the lookup throws.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15658)) != null)
                    {
                        zPNjJ6dqBO = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15658));
                    }
                }
                catch
                {
                    zPNjJ6dqBO = "";
                }
                // Required flag with no guard.
                ookEzRSlrD = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14096)));
                // Required flag that also serves as the fallback for three related flags. Those
                // flags are seeded from it first, so each holds a value even before its own
                // override is read.
                CWVjao60Ci = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14300)));
                // For example, if this flag is true and only one override key is present, holding
                // "false", that flag ends false and the other two stay true.
                SNnjAUM0Pf = CWVjao60Ci;
                UrDjyTcFTv = CWVjao60Ci;
                VNdj0lxwqT = CWVjao60Ci;
                // Override read: a present, valid value replaces the seeded flag, while an absent
                // or malformed value falls back to the shared flag rather than to a fixed
                // constant.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14430)) != null)
                    {
                        SNnjAUM0Pf = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14430)));
                    }
                    else
                    {
                        SNnjAUM0Pf = CWVjao60Ci;
                    }
                }
                catch
                {
                    SNnjAUM0Pf = CWVjao60Ci;
                }
                // Independent of the shared fallback; defaults to true.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14146)) != null)
                    {
                        eTJj6oqN4c = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14146)));
                    }
                    else
                    {
                        eTJj6oqN4c = true;
                    }
                }
                catch
                {
                    eTJj6oqN4c = true;
                }
                // Second override. It follows the shared flag unless its own key parses.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14494)) != null)
                    {
                        UrDjyTcFTv = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14494)));
                    }
                    else
                    {
                        UrDjyTcFTv = CWVjao60Ci;
                    }
                }
                catch
                {
                    UrDjyTcFTv = CWVjao60Ci;
                }
                // Third override, with the same fallback to the shared flag.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14362)) != null)
                    {
                        VNdj0lxwqT = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14362)));
                    }
                    else
                    {
                        VNdj0lxwqT = CWVjao60Ci;
                    }
                }
                catch
                {
                    VNdj0lxwqT = CWVjao60Ci;
                }
                // True default for absent and malformed input.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14560)) != null)
                    {
                        XDTjl00DyG = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14560)));
                    }
                    else
                    {
                        XDTjl00DyG = true;
                    }
                }
                catch
                {
                    XDTjl00DyG = true;
                }
                // Unguarded true-default read: malformed text throws out of the method.
                if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14196)) != null)
                {
                    JehEqktX43 = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14196)));
                }
                else
                {
                    JehEqktX43 = true;
                }
                // Guarded true-default read.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14248)) != null)
                    {
                        lN3EureE1J = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14248)));
                    }
                    else
                    {
                        lN3EureE1J = true;
                    }
                }
                catch
                {
                    lN3EureE1J = true;
                }
                if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14904)) != null)
                {
                    WM4jRZNBPt = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14904)));
                }
                else
                {
                    WM4jRZNBPt = false;
                }
                if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14646)) != null)
                {
                    WM4jRZNBPt = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14646)));
                }
                else
                {
                    WM4jRZNBPt = false;
                }
                // Cleared on every load, with no key behind it.
                rqZjPUwmqd = false;
                // Three unguarded false-default reads. Present but malformed text in any of them
                // throws out of the method.
                if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15958)) != null)
                {
                    ALXjrFVJqE = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15958)));
                }
                else
                {
                    ALXjrFVJqE = false;
                }
                if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16162)) != null)
                {
                    a0XjsvqNrx = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16162)));
                }
                else
                {
                    a0XjsvqNrx = false;
                }
                if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16008)) != null)
                {
                    aiMj7SuOpR = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16008)));
                }
                else
                {
                    aiMj7SuOpR = false;
                }
                // Enum read with no else and an empty catch, so an absent key or a name that is
                // not in ExpiryMode leaves the field as it was. Enum.Parse is case-sensitive here
                // and also accepts numeric text, so "1" succeeds even when no member has that
                // value.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16062)) != null)
                    {
                        BUljervmTs = (ExpiryMode)System.Enum.Parse(typeof(ExpiryMode), section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16062)));
                    }
                }
                catch
                {
                }
                // Required flag with no guard.
                f2ljTYol07 = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15006)));
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14748)) != null)
                    {
                        uaxj8eU7cE = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14748)));
                    }
                    else
                    {
                        uaxj8eU7cE = false;
                    }
                }
                catch
                {
                    uaxj8eU7cE = false;
                }
                // Guarded read that defaults to true.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14786)) != null)
                    {
                        oiqjEdVO3h = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14786)));
                    }
                    else
                    {
                        oiqjEdVO3h = true;
                    }
                }
                catch
                {
                    oiqjEdVO3h = true;
                }
                // True default for absent and malformed values.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14824)) != null)
                    {
                        gexjjaC4kq = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14824)));
                    }
                    else
                    {
                        gexjjaC4kq = true;
                    }
                }
                catch
                {
                    gexjjaC4kq = true;
                }
                // Another true-default guarded read.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14866)) != null)
                    {
                        zANjUbTJfl = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(14866)));
                    }
                    else
                    {
                        zANjUbTJfl = true;
                    }
                }
                catch
                {
                    zANjUbTJfl = true;
                }
                // False default in both branches.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15054)) != null)
                    {
                        UDOj1aRdWT = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15054)));
                    }
                    else
                    {
                        UDOj1aRdWT = false;
                    }
                }
                catch
                {
                    UDOj1aRdWT = false;
                }
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15110)) != null)
                    {
                        DtPjmwoNRJ = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15110)));
                    }
                    else
                    {
                        DtPjmwoNRJ = false;
                    }
                }
                catch
                {
                    DtPjmwoNRJ = false;
                }
                // False-default guarded read.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15744)) != null)
                    {
                        x0djkxqNJc = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15744)));
                    }
                    else
                    {
                        x0djkxqNJc = false;
                    }
                }
                catch
                {
                    x0djkxqNJc = false;
                }
                // True default for absent and malformed input.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15806)) != null)
                    {
                        k33j3XaIHt = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15806)));
                    }
                    else
                    {
                        k33j3XaIHt = true;
                    }
                }
                catch
                {
                    k33j3XaIHt = true;
                }
                // False-default guarded read.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15878)) != null)
                    {
                        fQ9jCnRuda = bool.Parse(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15878)));
                    }
                    else
                    {
                        fQ9jCnRuda = false;
                    }
                }
                catch
                {
                    fQ9jCnRuda = false;
                }
                // Picks the mode by exact, case-sensitive string equality with one table entry.
                // Any other text, including null from an absent key, selects Runtime_Minutes, so
                // only that one value yields Trial_Days.
                if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15184)) == StringTable.Lookup.avhqSRFmA(17164))
                {
                    idAjdaIB3N = ExpiryMode.Trial_Days;
                }
                else
                {
                    idAjdaIB3N = ExpiryMode.Runtime_Minutes;
                }
                // Required integer. Convert.ToInt32 turns null from an absent key into 0 instead
                // of throwing, but non-numeric text throws FormatException and ends the load.
                sFIjf3iCgv = System.Convert.ToInt32(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15228)));
                // Optional integer: an absent key and unparsable text both leave the field
                // unchanged, because there is no else and the catch is empty.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16112)) != null)
                    {
                        eEhjiQQt3K = System.Convert.ToInt32(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16112)));
                    }
                }
                catch
                {
                }
                // Same optional shape; "42" stores 42, and "4x" changes nothing.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15272)) != null)
                    {
                        OUNjICARYj = System.Convert.ToInt32(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15272)));
                    }
                }
                catch
                {
                }
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15314)) != null)
                    {
                        S6BjN8IllD = System.Convert.ToInt32(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15314)));
                    }
                }
                catch
                {
                }
                // Unlike its neighbours this integer has an explicit default of -1, used for both
                // missing and malformed values.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15366)) != null)
                    {
                        siwjZodOJj = System.Convert.ToInt32(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15366)));
                    }
                    else
                    {
                        siwjZodOJj = -1;
                    }
                }
                catch
                {
                    siwjZodOJj = -1;
                }
                // Optional integer that is left unchanged on absence or failure.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15434)) != null)
                    {
                        JD2jMnQZSV = System.Convert.ToInt32(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15434)));
                    }
                }
                catch
                {
                }
                // Last optional integer of this kind.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15482)) != null)
                    {
                        OeUjpcovqq = System.Convert.ToInt32(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15482)));
                    }
                }
                catch
                {
                }
                // Date stored as digits: year in characters 0–3, month in 4–5, day in 6–7, with
                // anything after the eighth character ignored. Leading zeros are fine, since
                // Convert.ToInt32("07") is 7. A shorter string makes Substring throw, and an
                // impossible month or day makes the DateTime constructor throw; either way the
                // empty catch keeps the prior value.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15540)) != null)
                    {
                        string year = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15540)).Substring(0, 4);
                        string month = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15540)).Substring(4, 2);
                        string day = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(15540)).Substring(6, 2);
                        T3bjn6U1nZ = new System.DateTime(System.Convert.ToInt32(year), System.Convert.ToInt32(month), System.Convert.ToInt32(day));
                    }
                }
                catch
                {
                }
                // Second date with the same eight-character layout; a parse failure leaves that
                // field as it was.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16226)) != null)
                    {
                        string year = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16226)).Substring(0, 4);
                        string month = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16226)).Substring(4, 2);
                        string day = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16226)).Substring(6, 2);
                        FhRjL7CnHs = new System.DateTime(System.Convert.ToInt32(year), System.Convert.ToInt32(month), System.Convert.ToInt32(day));
                    }
                }
                catch
                {
                }
                // Third section: every read from here to the end comes from it.
                section = context.Ylv8IaS4uk().OR5HRJKRFH(StringTable.Lookup.avhqSRFmA(16276));
                // Direct read, so the field can be null.
                IZtj9BPeOT = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16294));
                // An absent value falls back to a fixed table string rather than to the empty
                // string.
                try
                {
                    f9TjXoxVPZ = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16862));
                    if (f9TjXoxVPZ == null)
                    {
                        f9TjXoxVPZ = StringTable.Lookup.avhqSRFmA(10916);
                    }
                }
                catch
                {
                    f9TjXoxVPZ = StringTable.Lookup.avhqSRFmA(10916);
                }
                // Empty-string fallback for an absent key.
                try
                {
                    mRijF5FxJo = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16328));
                    if (mRijF5FxJo == null)
                    {
                        mRijF5FxJo = "";
                    }
                }
                catch
                {
                    mRijF5FxJo = "";
                }
                // Two direct reads that can leave their fields null.
                mSZjODhS7j = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16370));
                UmkjHvCT7R = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16420));
                // Assigned only for a non-empty value. An absent key makes ToString on null throw
                // NullReferenceException, which the empty catch swallows, so both the absent and
                // the empty case leave the field unchanged.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16460)).ToString().Length > 0)
                    {
                        kLNjBh0Q22 = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16460));
                    }
                }
                catch
                {
                }
                // Read directly and also used as the fallback for the next field.
                AWdj28tddX = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16582));
                // An empty value leaves the next field unchanged. An absent key throws on
                // ToString, and the catch then copies the field read just above, which may itself
                // be null.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16634)).ToString().Length > 0)
                    {
                        oVIjvDLjD6 = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16634));
                    }
                }
                catch
                {
                    oVIjvDLjD6 = AWdj28tddX;
                }
                // Set only for non-empty text; an absent or empty value keeps the prior value.
                try
                {
                    if (section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16682)).ToString().Length > 0)
                    {
                        ILbjcTnqBV = section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16682));
                    }
                }
                catch
                {
                }
                // Both raw values, possibly null, go through the shared helper and its results are
                // stored. Any exception the helper throws is not caught here.
                ilvjWdqOA2 = Helpers.yreRGfBAB3(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16746)));
                QULjYnvXd3 = Helpers.yreRGfBAB3(section.DIWPDabZYH(StringTable.Lookup.avhqSRFmA(16806)));
            }
        }
    }
}
