/*
 * Static text helpers: converting numbers to and from a base whose digit symbols are given as a
 * string, a weighted mod-11 check digit, padding and character filtering, check-digit validation
 * of 11- or 14-digit CPF/CNPJ numbers, mask-driven formatting of registration and phone numbers,
 * and a character-by-character email check. ChecaInscricaoFederal and FormataTelefone first cut
 * their input down to digits through OnlyValidChars, and PadLeft builds its fill with StringOf. No
 * state is shared; each method works only on its arguments.
 */
using System;
using Borland.Vcl.Units;
using DelphiSystem = Borland.Delphi.Units.System;
namespace UFerramentas.Units
{
    public sealed class UFerramentas
    {
        /// <summary>
        /// Builds the digits from least significant upward: each pass takes the remainder of
        /// wDecimal divided by the base length as an index into pBase, then keeps the integer
        /// quotient. For example, 10 with base "01" yields the symbols 0, 1, 0, 1 and so returns
        /// "1010". Zero or a negative value skips the loop and returns "".
        /// </summary>
        public static string DecimalToBase(double pDecimal, string pBase)
        {
            string Result = "";
            double wDecimal;
            int wBase;
            int wPos;
            wDecimal = pDecimal;
            wBase = (pBase != null ? pBase.Length : 0);
            while(wDecimal > 0)
            {
                // The fraction of the quotient times the base recovers the remainder. The 0.005
                // offset before truncating absorbs floating-point error, so a remainder such as
                // 0.9999 still counts as 1.
                wPos = (int) (Math.Truncate(DelphiSystem.Frac(wDecimal / wBase) * wBase + 0.005) + 1);
                Result = pBase[wPos - 1] + Result;
                // The same offset keeps a quotient that should be whole, such as 4.9999, from
                // dropping to 4.
                wDecimal = DelphiSystem.Int((wDecimal / wBase) + 0.005);
            }
            return Result;
        }
        /// <summary>
        /// Reads pNumero from its last character, adding (position of the character in pBase minus
        /// one) times the place value, which grows by a factor of the base length each step. For
        /// example, "1010" in base "01" gives 0·1 + 1·2 + 0·4 + 1·8 = 10. A character absent from
        /// pBase has Pos 0, so it adds minus its place value.
        /// </summary>
        public static double BaseToDecimal(string pNumero, string pBase)
        {
            double Result = 0;
            int wPos,
            wBase;
            double wPotencia;
            wBase = (pBase != null ? pBase.Length : 0);
            wPotencia = 1;
            wPos = (pNumero != null ? pNumero.Length : 0);
            if(wPos > 0)
                do
                {
                    Result = Result + (DelphiSystem.Pos(pNumero[wPos - 1].ToString(), pBase) - 1) * wPotencia;
                    wPos = wPos - 1;
                    pNumero = pNumero.Substring(0, wPos);
                    wPotencia = DelphiSystem.Int((wPotencia * wBase) + 0.005);
                } while(!(wPos <= 0));
            return Result;
        }
        /// <summary>
        /// Weights the digits from the rightmost with 2, 3, ... 9, then starts again at 2. The
        /// result is 11 minus the sum mod 11, or "0" when the remainder is 0 or 1. For example,
        /// "123" gives 3·2 + 2·3 + 1·4 = 16, and 16 mod 11 = 5, so the result is "6". An empty
        /// Source gives a sum of 0 and so returns "0".
        /// </summary>
        public static string CalculaDAC11(string Source)
        {
            string Result = "";
            int wLen;
            int wPeso;
            int wSoma;
            int wDAC;
            wSoma = 0;
            wPeso = 2;
            wLen = (Source != null ? Source.Length : 0);
            if(wLen >= 1)
                do
                {
                    wSoma += wPeso * SysUtils.StrToInt(Source.Substring(wLen - 1, 1));
                    wPeso++;
                    if(wPeso == 10)
                        wPeso = 2;
                    wLen = wLen - 1;
                } while(!(wLen == 0));
            if((wSoma % 11) < 2)
                wDAC = 0;
            else
                wDAC = 11 - (wSoma % 11);
            Result = Convert.ToString(wDAC);
            return Result;
        }
        /// <summary>
        /// Trims Source, prepends Filler repeated up to Len, then cuts the text to Len from the
        /// left. For example, (" 42 ", 5, "0") gives "00042", while ("123456", 4, "0") gives
        /// "1234", because StringOf returns "" for a negative count. A Len of zero or less returns
        /// the trimmed text unchanged.
        /// </summary>
        public static string PadLeft(string Source, int Len, string Filler)
        {
            string Result;
            Result = SysUtils.Trim(Source);
            if(Len > 0)
            {
                if(!string.IsNullOrEmpty(Filler))
                    Result = StringOf(Filler, Len - (Result != null ? Result.Length : 0)) + Result;
                if((Result != null ? Result.Length : 0) > Len)
                    Result = Result.Substring(0, Len);
            }
            return Result;
        }
        /// <summary>
        /// Appends Source until the length reaches Len, then trims the overshoot. For example,
        /// ("ab", 5) builds "ababab" and returns "ababa". A Len of zero or less returns "".
        /// </summary>
        public static string StringOf(string Source, int Len)
        {
            string Result = "";
            while(Result.Length < Len)
                Result += Source;
            if(Result.Length > Len)
                Result = Result.Substring(0, Len);
            return Result;
        }
        /// <summary>
        /// Walks from the last character back to the first, so each removal leaves the unvisited
        /// indexes unchanged. For example, ("12.345-6", digits, 4) first becomes "123456" and then
        /// "1234". A numLength of zero or less keeps every surviving character.
        /// </summary>
        public static string OnlyValidChars(string strChars, string strValidChars, int numLength)
        {
            string Result;
            int wPos;
            Result = strChars;
            wPos = (Result != null ? Result.Length : 0);
            if(wPos >= 1)
                do
                {
                    if(DelphiSystem.Pos(Result.Substring(wPos - 1, 1), strValidChars) <= 0)
                        Result = Result.Remove(wPos - 1, 1);
                    wPos = wPos - 1;
                } while(!(wPos == 0));
            if(numLength > 0)
                if((Result != null ? Result.Length : 0) > numLength)
                    Result = Result.Substring(0, numLength);
            return Result;
        }
        /// <summary>
        /// Returns true only when both trailing check digits match, or when s is null or empty. An
        /// empty tipo is filled with "CPF" or "CNPJ" from the digit count, while a caller-supplied
        /// tipo is kept and steers both the weighting and the extra CNPJ test. Input whose digit
        /// count is neither 11 nor 14 sets tipo to "CNPJ/CPF" and fails, unless s was empty, in
        /// which case tipo becomes "".
        /// </summary>
        public static bool ChecaInscricaoFederal(string s, ref string tipo)
        {
            bool Result = true;
            var wi =
                             0;
            var wx =
                         0;
            var df =
                      0;
            var da =
                   0;
            string ws;
            ws = OnlyValidChars(s, "0123456789", 0);
            if((ws != null ? ws.Length : 0) == 11 ||
                    (ws != null ? ws.Length : 0) == 14)
            {
                if(string.IsNullOrEmpty(tipo))
                {
                    if(ws.Length == 11)
                        tipo = "CPF";
                    if(ws.Length == 14)
                        tipo = "CNPJ";
                }
                // da is the first check digit (second to last) and df is the second (last).
                da = SysUtils.StrToIntDef(ws.Substring(ws.Length - 2, 1), 0);
                df = SysUtils.StrToIntDef(ws.Substring(ws.Length - 1, 1), 0);
                wi = 1;
                do
                {
                    wx = 0;
                    var wp = 2;
                    // Pass 1 sums every digit before the two check digits; pass 2 also includes
                    // the first check digit.
                    var wk = ws.Length - (3 - wi);
                    if(wk >= 1)
                        do
                        {
                            wx += wp * SysUtils.StrToInt(ws[wk - 1].ToString());
                            wp++;
                            // For CNPJ, or for any 14-digit input, weights cycle 2 to 9; otherwise
                            // they keep rising. For example, "11144477735" gives a pass-1 sum of
                            // 162, remainder 8, v = 3 = da, and a pass-2 sum of 204, remainder 6,
                            // v = 5 = df, so it is valid.
                            if(wp == 10)
                            {
                                if(tipo == "CNPJ" || ws.Length > 11)
                                    wp = 2;
                            }
                            wk = wk - 1;
                        } while(!(wk == 0));
                    var v =
                          11 - (wx % 11);
                    if((wx % 11) < 2)
                        v = 0;
                    if(wi == 1)
                    {
                        Result = da == v;
                    }
                    if(wi == 2)
                    {
                        Result = Result && df == v;
                    }
                    wi = wi + 1;
                } while(wi != 3);
                if(tipo == "CNPJ")
                {
                    bool wValido;
                    // A CNPJ must also have a nonzero value in its four digits after the first
                    // eight (0-based indexes 8 to 11).
                    if(Result && SysUtils.StrToIntDef(ws.Substring(8, Math.Min(4, ws.Length - 8)), 0) > 0)
                    {
                        wValido = true;
                    }
                    else
                    {
                        wValido = false;
                    }
                    Result = wValido;
                }
            }
            else
            {
                Result = string.IsNullOrEmpty(s);
                if(Result)
                    tipo = "";
                else
                    tipo = "CNPJ/CPF";
            }
            return Result;
        }
        /// <summary>
        /// Drops every character that is not a digit or an uppercase ASCII letter, so lowercase
        /// letters are removed too. It then lays the rest over the mask chosen by Tipo, with one
        /// character per '*' and other mask characters copied as they are. An unknown non-empty
        /// Tipo uses eleven bare stars. An empty Tipo, or input left empty after stripping, returns
        /// the stripped input.
        /// </summary>
        public static string Mascara_Inscricao(string Inscricao, string Tipo)
        {
            string Result;
            var wi = (Inscricao != null ? Inscricao.Length : 0);
            if(wi >= 1)
                do
                {
                    if(DelphiSystem.Pos(Inscricao[wi - 1].ToString(), "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ") == 0)
                        Inscricao = Inscricao.Remove(wi - 1, 1);
                    wi = wi - 1;
                } while(!(wi == 0));
            var mascara =
                       "***********";
            if(Tipo == "AC")
            {
                mascara = "**.***.***/***-**";
            }
            if(Tipo == "AM")
            {
                mascara = "**.***.***-*";
            }
            if(Tipo == "BA")
            {
                mascara = "******-**";
            }
            if(Tipo == "CE")
            {
                mascara = "********-*";
            }
            if(Tipo == "DF")
            {
                mascara = "***********-**";
            }
            if(Tipo == "GO")
            {
                mascara = "**.***.***-*";
            }
            if(Tipo == "MT")
            {
                mascara = "**********-*";
            }
            if(Tipo == "MG")
            {
                mascara = "***.***.***-****";
            }
            if(Tipo == "PA")
            {
                mascara = "**-******-*";
            }
            if(Tipo == "PB")
            {
                mascara = "********-*";
            }
            if(Tipo == "PR")
            {
                mascara = "********-**";
            }
            if(Tipo == "PE")
            {
                mascara = "**.*.***.*******-*";
            }
            if(Tipo == "RJ")
            {
                mascara = "**.***.**-*";
            }
            if(Tipo == "RN")
            {
                mascara = "**.***.***-*";
            }
            if(Tipo == "RS")
            {
                mascara = "***/*******";
            }
            if(Tipo == "RO")
            {
                mascara = "***.*****-*";
            }
            if(Tipo == "RR")
            {
                mascara = "********-*";
            }
            if(Tipo == "SC")
            {
                mascara = "***.***.***";
            }
            if(Tipo == "SP")
            {
                mascara = "***.***.***.***";
            }
            if(Tipo == "SE")
            {
                mascara = "*********-*";
            }
            if(Tipo == "CPF")
            {
                mascara = "***.***.***-**";
            }
            if(Tipo == "CNPJ")
            {
                mascara = "**.***.***/****-**";
            }
            if(Tipo == "PIS/PASEP")
            {
                mascara = "***.*****.**-*";
            }
            if(Tipo == "CNAE2")
            {
                mascara = "****.*";
            }
            if(Tipo == "CNAE-F")
            {
                mascara = "****-*/**";
            }
            if(Tipo == "NJUR")
            {
                mascara = "***-*";
            }
            if(Tipo == "FONE")
            {
                mascara = "(**)****-****";
            }
            var wj =
                      1;
            Result = "";
            // The four extra stars let up to four characters beyond the mask's length show at the
            // end instead of being lost.
            mascara = mascara + "****";
            if(string.IsNullOrEmpty(Tipo) || string.IsNullOrEmpty(Inscricao))
                Result = Inscricao;
            else
                for(var wf = 1; wf <= mascara.Length; wf++)
                {
                    // Once the input runs out, stars add nothing but literal characters are still
                    // copied. A short input therefore keeps the mask's later separators; for
                    // example, "12345" as CPF becomes "123.45..-".
                    if(mascara.Substring(wf - 1, 1) == "*")
                        Result += (wj <= Inscricao.Length ? Inscricao.Substring(wj - 1, 1) : "");
                    if(mascara.Substring(wf - 1, 1) != "*")
                        Result += mascara.Substring(wf - 1, 1);
                    if(mascara.Substring(wf - 1, 1) == "*")
                        wj++;
                }
            Result = SysUtils.Trim(Result);
            return Result;
        }
        /// <summary>
        /// Works on digits only. From seven digits up, a hyphen goes before the last four. If the
        /// result is then ten or more characters long, a second hyphen goes after the first three
        /// characters when the text starts with "0", or else before the last nine. For example,
        /// "1134567890" becomes "11-3456-7890" and "01134567890" becomes "011-3456-7890".
        /// </summary>
        public static string FormataTelefone(string Numero)
        {
            string Result;
            string wNum;
            wNum = OnlyValidChars(Numero, "0123456789", 0);
            if((wNum != null ? wNum.Length : 0) >= 7)
            {
                wNum = wNum.Insert(wNum.Length - 4, "-");
            }
            if((wNum != null ? wNum.Length : 0) >= 10)
            {
                if(wNum.Substring(0, 1) == "0")
                    wNum = wNum.Insert(3, "-");
                else
                    wNum = wNum.Insert(wNum.Length - 9, "-");
            }
            // The length now counts the inserted hyphens. For example, the 13 digits
            // "5511987654321" reach 15 characters and become "+55119-8765-4321".
            if((wNum != null ? wNum.Length : 0) > 13)
                wNum = "+" + wNum;
            Result = wNum;
            return Result;
        }
        /// <summary>
        /// Reads the address one character at a time: a local part of atoms or quoted text
        /// separated by periods, an '@', then subdomains of letters, digits and inner hyphens
        /// separated by periods. The address is valid when the whole text is read and it ends
        /// inside a subdomain.
        /// </summary>
        public static bool ValidEmail(string email)
        {
            const string atomChars = "!#$%&'*+-/=?^_`{|}~";
            global::UFerramentas.EmailParserState State = global::UFerramentas.EmailParserState.STATE_BEGIN;
            for(int i = 0; i < email.Length; i++)
            {
                char c = email[i];
                // Only ASCII characters qualify, so accented letters fail even though
                // IsLetterOrDigit accepts them.
                bool atom = (c < 128) && (char.IsLetterOrDigit(c) || atomChars.IndexOf(c) >= 0);
                bool letterOrDigit = (c < 128) && char.IsLetterOrDigit(c);
                switch(State)
                {
                    case global::UFerramentas.EmailParserState.STATE_BEGIN:
                    case global::UFerramentas.EmailParserState.STATE_LOCAL_PERIOD:
                        if(atom)
                            State = global::UFerramentas.EmailParserState.STATE_ATOM;
                        else if(c == '"')
                            State = global::UFerramentas.EmailParserState.STATE_QTEXT;
                        else
                            return false;
                        break;
                    case global::UFerramentas.EmailParserState.STATE_ATOM:
                    // After a closing quote, only '.' or '@' may follow. After an atom character,
                    // further atom characters are also accepted.
                    case global::UFerramentas.EmailParserState.STATE_QUOTE:
                        if(c == '.')
                            State = global::UFerramentas.EmailParserState.STATE_LOCAL_PERIOD;
                        else if(c == '@')
                            State = global::UFerramentas.EmailParserState.STATE_EXPECTING_SUBDOMAIN;
                        else if(!atom || State == global::UFerramentas.EmailParserState.STATE_QUOTE)
                            return false;
                        break;
                    case global::UFerramentas.EmailParserState.STATE_QTEXT:
                        // Inside quotes, any character from space upward is accepted. A backslash
                        // passes the next character through without checking it, including a quote
                        // or a control character.
                        if(c == '\\')
                            State = global::UFerramentas.EmailParserState.STATE_QCHAR;
                        else if(c == '"')
                            State = global::UFerramentas.EmailParserState.STATE_QUOTE;
                        else if(c < ' ')
                            return false;
                        break;
                    case global::UFerramentas.EmailParserState.STATE_QCHAR:
                        State = global::UFerramentas.EmailParserState.STATE_QTEXT;
                        break;
                    case global::UFerramentas.EmailParserState.STATE_EXPECTING_SUBDOMAIN:
                        // Each subdomain must start with an ASCII letter or digit, so "a@.com" and
                        // "a@-x.com" fail.
                        if(!letterOrDigit)
                            return false;
                        State = global::UFerramentas.EmailParserState.STATE_SUBDOMAIN;
                        break;
                    case global::UFerramentas.EmailParserState.STATE_SUBDOMAIN:
                    case global::UFerramentas.EmailParserState.STATE_HYPHEN:
                        // A hyphen may be followed by a letter, digit or another hyphen, but not
                        // by '.', so "a@x-.com" fails.
                        if(letterOrDigit)
                            State = global::UFerramentas.EmailParserState.STATE_SUBDOMAIN;
                        else if(c == '-')
                            State = global::UFerramentas.EmailParserState.STATE_HYPHEN;
                        else if(c == '.' && State == global::UFerramentas.EmailParserState.STATE_SUBDOMAIN)
                            State = global::UFerramentas.EmailParserState.STATE_EXPECTING_SUBDOMAIN;
                        else
                            return false;
                        break;
                }
            }
            // Empty text, a trailing '.', a trailing '-', or nothing after '@' all fail here. A
            // domain without any dot, as in "a@b", passes.
            return State == global::UFerramentas.EmailParserState.STATE_SUBDOMAIN;
        }
    }
}
