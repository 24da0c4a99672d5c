/*
 * Checks a proposed new password from a ChangeRequest and reports the outcome through the Status
 * and Message of a ChangeResponse. When multi-entity login is enabled, per-entity rules run first:
 * a minimum length for the user's role and entity, a pattern test, and then optional
 * special-character, repeated-character and ascending-sequence checks. The common length, identity
 * and digit/letter rules in ValidatePassword run after those. Each check writes its reason into
 * the shared response and returns false, so the first failing rule sets the message. Helpers mark
 * ExceptionOccurred and rethrow, and the entry point turns any exception into that status.
 */
using PelroRio.BO.LSSLIB.PWDMGMT;
using PelroRio.DataContracts.Enums.LSS;
using PelroRio.NDLib.Core.Com;
using Microsoft.VisualBasic;
using System;
using System.Text.RegularExpressions;

namespace PelroRio.BO.LSSLIB
{
  internal class PelroRioPasswordValidator : IPelroRioPasswordValidator
  {
    public PelroRioPasswordValidator()
    {
    }

    /// <summary>
    /// Entry point used through the interface; always returns a response object, never throws, and
    /// leaves the outcome in its Status and Message.
    /// </summary>
    internal ChangeResponse IsValidPassword(ChangeRequest PasswordChangeRequest)
    {
      ChangeResponse result;
      ChangeResponse response = null;

      try
      {
        // Starts as Unknown with an empty message, so a caller can tell a result that no check
        // ever wrote from a real pass or fail.
        response = new ChangeResponse(PelroRioPasswordChangeStatus.Unknown, "");

        // A false from the per-entity overload stops here with the reason that overload already
        // wrote. Otherwise ValidatePassword runs, which also covers setups where multi-entity
        // login is off.
        if ((SVCLib.Core.LSS.PelroRio_LoginHandler.IsMultiEntityEnabled() == true) &&
            (!IsValidPassword(PasswordChangeRequest, ref response)))
        {
          result = response;
          return result;
        }

        ValidatePassword(PasswordChangeRequest, ref response);
      }
      catch (Exception ex)
      {
        // Covers a failure while constructing the response. A rethrow from a helper arrives here
        // too, and its message replaces the helper's wording with the exception's own text.
        if (!(response == null))
        {
          response.Message = ex.Message;
          response.Status = PelroRioPasswordChangeStatus.ExceptionOccurred;
        }
      }

      result = response;
      return result;
    }

    ChangeResponse IPelroRioPasswordValidator.IsValidPassword(ChangeRequest PasswordChangeRequest)
    {
      return IsValidPassword(PasswordChangeRequest);
    }

    /// <summary>
    /// Applies the entity-specific rules when multi-entity login is enabled, then the common rules;
    /// it returns true only if every rule that runs accepts the password.
    /// </summary>
    public bool IsValidPassword(ChangeRequest oReq, ref ChangeResponse oResp)
    {
      bool result;

      try
      {
        if (SVCLib.Core.LSS.PelroRio_LoginHandler.IsMultiEntityEnabled() == true)
        {
          // The minimum depends on the user's role and home entity. It is compared with the
          // trimmed length, so surrounding spaces do not count toward it.
          long pwp_min_length =
                        Convert.ToInt64(LSS_PARAM.Instance().MinimumPasswordLength(oReq.UserRole,
                                                                                   oReq.UserHomeEntityID));

          if (Strings.Len((Strings.Trim(oReq.NewPassword))) < pwp_min_length)
          {
            oResp.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
            oResp.Message = "Minimum password length must be " + pwp_min_length;
            result = false;
            return result;
          }

          // The pattern test and the optional special, repeated and sequential checks each write
          // their own failure message, so nothing more is set here.
          if (TestRegExp(oReq.NewPassword, oReq, ref oResp) == false)
          {
            result = false;
            return result;
          }
        }

        result = ValidatePassword(oReq, ref oResp);
      }
      catch (Exception ex)
      {
        // The status and message are set before rethrowing, and the public entry point's catch
        // then overwrites the message with the exception text.
        oResp.Status = PelroRioPasswordChangeStatus.ExceptionOccurred;
        oResp.Message = "Error in validating the password";
        throw;
      }

      return result;
    }

    /// <summary>
    /// Runs the common rules in a fixed order: configured length limits, the password's own length,
    /// a leading space, then user identifiers, digits and letters. It stops at the first failure.
    /// </summary>
    private bool ValidatePassword(ChangeRequest oReq, ref ChangeResponse oResp)
    {
      bool result;

      string NewPassword = oReq.NewPassword;
      long pwd_max_length = Convert.ToInt64(LSS_PARAM.Instance().MaximumPasswordLength());
      long pwd_min_length =
        Convert.ToInt64(LSS_PARAM.Instance().MinimumPasswordLength(oReq.UserRole, oReq.UserHomeEntityID));

      // Set to valid up front, so every early return of true keeps this status and only a failing
      // rule replaces it.
      oResp.Status = PelroRioPasswordChangeStatus.ValidPassword;
      oResp.Message = "Password is valid";

      // When the entity setting UsePasswordInEncryptionKey is true, all of the rules below are
      // skipped and the password is accepted as is.
      if (Convert.ToBoolean(SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance()
                                           .GetBoolConfigValue("UsePasswordInEncryptionKey", 0, "")))
      {
        result = true;
        return result;
      }

      // These three checks test the configuration rather than the password. A minimum outside
      // 4–10, a minimum above the maximum, or a maximum outside 8–16 rejects every password, and
      // the message points to the settings.
      if (pwd_min_length < 4 || pwd_min_length > 10)
      {
        oResp.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
        oResp.Message = "Minimum password length should be configured between 4 to 10, both inclusive. " +
                        "Present value is [" + pwd_min_length + "]. " +
                        "Please check Config/INI setting for minimum password length.";
        result = false;
        return result;
      }

      if (pwd_min_length > pwd_max_length)
      {
        oResp.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
        oResp.Message = "Maximum password length should be configured as a value greater than minimum password length. " +
                        "Please check Config/INI settings.";
        result = false;
        return result;
      }

      if (pwd_max_length < 8 || pwd_max_length > 16)
      {
        oResp.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
        oResp.Message = "Maximum password length should be configured between 8 to 16, both inclusive. " +
                        "Present value is [" + pwd_max_length + "]. " +
                        "Please check Config/INI setting for maximum password length.";
        result = false;
        return result;
      }

      // Uses the trimmed length. With a minimum of 6 and a maximum of 12, "abc12" (5) and a
      // 13-character password both fail, while " abc123 " counts as 6.
      if ((Strings.Len((Strings.Trim(NewPassword))) < pwd_min_length) |
          (Strings.Len((Strings.Trim(NewPassword))) > pwd_max_length))
      {
        oResp.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
        oResp.Message = "Please enter valid password.\r\n" +
                        "Password should be minimum of " + pwd_min_length + " character length and " +
                        "maximum of " + pwd_max_length +
                        " character,\r\nwith atleast 1 character and 1 digit.";
        result = false;
        return result;
      }

      // Looks at the untrimmed password, so a leading space that the trimmed length check ignored
      // is caught here.
      if (((Strings.Mid(NewPassword, 1, 1)) == " "))
      {
        oResp.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
        oResp.Message = "First character can not be a space.";
        result = false;
        return result;
      }

      // Case-insensitive containment check, done only when a non-blank GroupID is supplied. For
      // GroupID "ops", the password "MyOps123" is rejected.
      if (Strings.Len(Strings.Trim(oReq.GroupID)) > 0 &&
          Strings.InStr(1, Strings.UCase(NewPassword),
        Strings.UCase(Strings.Trim(oReq.GroupID)), CompareMethod.Binary) > 0)
      {
        oResp.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
        oResp.Message = "Please enter another password.\r\nUserId is present in the Password.";
        result = false;
        return result;
      }

      // Same case-insensitive containment check for LoginID, but without the non-blank guard used
      // for GroupID.
      if (Strings.InStr(1, Strings.UCase(NewPassword),
        Strings.UCase(Strings.Trim(oReq.LoginID)), CompareMethod.Binary) > 0)
      {
        oResp.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
        oResp.Message = "Please enter another password.\r\nLoginId is present in the Password.";
        result = false;
        return result;
      }

      // Counts digits, then letters, across the first trimmed-length positions of the untrimmed
      // password. At least one of each is required, so "abcdef" fails the digit rule and "123456"
      // fails the letter rule.
      if (Strings.Len((Strings.Trim(NewPassword))) > 0)
      {
        long CntNo = 0;
        int i;

        long pwd_val = Convert.ToInt64((Strings.Len(Strings.Trim(NewPassword))));

        for (i = 1; i <= pwd_val; i++)
        {
          if (Convert.ToBoolean(Core_Validator.OnlyNumeric(Strings.Asc(Strings.Mid(NewPassword, i, 1)))))
            CntNo = CntNo + 1;
        }

        if (CntNo <= 0)
        {
          oResp.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
          oResp.Message = "Please enter atleast one digit in Password.";
          result = false;
          return result;
        }

        result = true;

        CntNo = 0;

        pwd_val = Convert.ToInt64(Strings.Len(Strings.Trim(NewPassword)));

        for (i = 1; i <= pwd_val; i++)
        {
          if (Convert.ToBoolean(Core_Validator.OnlyAlpha(Strings.Asc(Strings.Mid(NewPassword, i, 1)))))
            CntNo = CntNo + 1;
        }

        if (CntNo <= 0)
        {
          oResp.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
          oResp.Message = "Please enter atleast one character in password.";
          result = false;
          return result;
        }
      }

      result = true;
      return result;
    }

    /// <summary>
    /// Builds a pattern sized to the exact password length, then runs the entity-switched checks on
    /// the password split into characters. The special, repeated and sequential checks run in that
    /// order.
    /// </summary>
    private bool TestRegExp(string I_strPassword, ChangeRequest oReq, ref ChangeResponse oResp)
    {
      bool result;
      string[] pwd;

      // For length N, the three negative lookaheads reject a password made only of digits, only of
      // letters, or only of characters from the symbol class. The final group requires exactly N
      // characters from the combined class. For "abc123", N is 6: it is not all digits or all
      // letters, so it matches, while "abcdef" is rejected.
      string I_strRegExp = "(?!^[0-9]{" + Strings.Len(I_strPassword) + "})" +
                           "(?!^[a-zA-Z]{" + Strings.Len(I_strPassword) + "})" +
                           "(?!^[`~!@#$%^&*()_+-=\\:;'<>?,./]{" + Strings.Len(I_strPassword) + "})" +
                           "^([\\w`~!@#$%^&*()_+-=\\:;'<>?,./]{" + Strings.Len(I_strPassword) + "})$";

      try
      {
        var MyReg = new Regex(I_strRegExp);

        // A character outside the combined class, such as a space, makes the match fail. An empty
        // password also fails, because with N = 0 the digit lookahead matches at the start.
        if (MyReg.IsMatch(I_strPassword))
        {

          pwd = PwdToArray(I_strPassword, ref oResp);

          // Each of these three checks is switched on or off per home entity.
          if (Convert.ToBoolean(LSS_PARAM.Instance().ChkSpecialCharacterInPassword(oReq.UserHomeEntityID)))
          {
            if (!Chk_Special_Character(pwd, oReq, ref oResp))
            {
              result = false;
              return result;
            }
          }

          if (Convert.ToBoolean(LSS_PARAM.Instance().ChkConsecutiveCharacterInPassword(oReq.UserHomeEntityID)))
          {
            if (!Chk_Consecutive(pwd, ref oResp))
            {
              result = false;
              return result;
            }
          }

          if (Convert.ToBoolean(LSS_PARAM.Instance().ChkSequentialCharacterInPassword(oReq.UserHomeEntityID)))
          {
            if (!Chk_Sequential(pwd, ref oResp))
            {
              result = false;
              return result;
            }
          }

          result = true;
          return result;

        }
        else
        {
          // One message covers every pattern failure, whether the password is single-kind or
          // contains a character outside the class.
          oResp.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
          oResp.Message = "Password must be alpha numeric";
          result = false;
          return result;
        }
      }
      catch (Exception ex)
      {
        oResp.Status = PelroRioPasswordChangeStatus.ExceptionOccurred;
        oResp.Message = "Error in testing password through reguler expression ";
        throw;
      }
    }

    /// <summary>
    /// Splits the password into one-character strings. The array length equals the password length,
    /// so index k holds the (k+1)th character.
    /// </summary>
    private string[] PwdToArray(string I_Pwd, ref ChangeResponse oRes)
    {
      var PwdArr = new string[I_Pwd.Length - 1 + 1];
      int i;

      try
      {
        var loopTo = Strings.Len(I_Pwd);
        for (i = 1; i <= loopTo; i++)
          PwdArr[i - 1] = Strings.Mid(I_Pwd, i, 1);
      }
      catch (Exception ex)
      {
        oRes.Status = PelroRioPasswordChangeStatus.ExceptionOccurred;
        oRes.Message = "Error in converting password to array ";
        throw;
      }

      return PwdArr;
    }

    /// <summary>
    /// Rejects a password that starts with a special character. It then requires at least one
    /// special character between the configured 1-based start and end positions, inclusive.
    /// </summary>
    private bool Chk_Special_Character(string[] I_Pwd, ChangeRequest oReq, ref ChangeResponse oResp)
    {
      bool result;
      try
      {
        int I;
        int chk_cnt = 0;
        string[] tmpPwd = I_Pwd;
        // Array.Resize gives tmpPwd a new array with one extra null slot at the end and leaves
        // I_Pwd unchanged. An end position of length + 1 therefore reads null instead of throwing,
        // while a position beyond that throws and is reported as ExceptionOccurred.
        Array.Resize(ref tmpPwd, Information.UBound(tmpPwd, 1) + 2);
        if ((tmpPwd[0] == "`") | (tmpPwd[0] == "~") |
            (tmpPwd[0] == "!") | (tmpPwd[0] == "@") |
            (tmpPwd[0] == "#") | (tmpPwd[0] == "$") |
            (tmpPwd[0] == "%") | (tmpPwd[0] == "^") |
            (tmpPwd[0] == "&") | (tmpPwd[0] == "*") |
            (tmpPwd[0] == "(") | (tmpPwd[0] == ")") |
            (tmpPwd[0] == "_") | (tmpPwd[0] == "+") |
            (tmpPwd[0] == "-") | (tmpPwd[0] == "=") |
            (tmpPwd[0] == "\\") | (tmpPwd[0] == ":") |
            (tmpPwd[0] == ";") | (tmpPwd[0] == "\'") |
            (tmpPwd[0] == "<") | (tmpPwd[0] == ">") |
            (tmpPwd[0] == "?") | (tmpPwd[0] == ",") |
            (tmpPwd[0] == ".") | (tmpPwd[0] == "/"))
        {
          oResp.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
          oResp.Message = "First character should not be special character";
          result = false;
          return result;
        }

        // Start check for special characters from the Position, SPCHR_START to SPCHR_END
        int start_pos = LSS_PARAM.Instance().SpecialCharacterStartPosition(oReq.UserHomeEntityID);
        int end_pos = LSS_PARAM.Instance().SpecialCharacterEndPosition(oReq.UserHomeEntityID);

        // Converts the 1-based positions to indexes. With start 2 and end 4, "a1#bc9" is checked
        // at '1', '#' and 'b', finds '#', and passes.
        for (I = (start_pos - 1); I <= (end_pos - 1); I++)
        {
          if ((tmpPwd[I] == "`") | (tmpPwd[I] == "~") |
              (tmpPwd[I] == "!") | (tmpPwd[I] == "@") |
              (tmpPwd[I] == "#") | (tmpPwd[I] == "$") |
              (tmpPwd[I] == "%") | (tmpPwd[I] == "^") |
              (tmpPwd[I] == "&") | (tmpPwd[I] == "*") |
              (tmpPwd[I] == "(") | (tmpPwd[I] == ")") |
              (tmpPwd[I] == "_") | (tmpPwd[I] == "+") |
              (tmpPwd[I] == "-") | (tmpPwd[I] == "=") |
              (tmpPwd[I] == "\\") | (tmpPwd[I] == ":") |
              (tmpPwd[I] == ";") | (tmpPwd[I] == "\'") |
              (tmpPwd[I] == "<") | (tmpPwd[I] == ">") |
              (tmpPwd[I] == "?") | (tmpPwd[I] == ",") |
              (tmpPwd[I] == "/") | (tmpPwd[I] == "."))
            chk_cnt = chk_cnt + 1;
        }

        // The message reports the configured 1-based positions, not the indexes used in the loop.
        if (chk_cnt == 0)
        {
          oResp.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
          oResp.Message = "At least one special character required from " +
                          start_pos + " to " + end_pos + " position";
          result = false;
          return result;
        }

        result = true;
      }
      catch (Exception ex)
      {
        oResp.Status = PelroRioPasswordChangeStatus.ExceptionOccurred;
        oResp.Message = "Error while checking special character ";
        throw;
      }

      return result;
    }

    /// <summary>
    /// Rejects the password if any two neighbouring characters have the same code from Strings.Asc.
    /// For example, "pa55w0rd" fails on "55".
    /// </summary>
    private bool Chk_Consecutive(string[] I_Pwd, ref ChangeResponse oResp)
    {
      bool result;
      try
      {
        int I;
        int cnt = 0;
        var loopTo = Information.UBound(I_Pwd, 1) - 1;
        // Stops one short of the last index so that I + 1 stays in range. A one-character password
        // runs no iterations and passes.
        for (I = 0; I <= loopTo; I++)
        {
          if ((Strings.Asc(I_Pwd[I]) == Strings.Asc(I_Pwd[I + 1])))
            cnt += 1;
        }

        if (cnt == 0)
        {
          result = true;
          return result;
        }

        oResp.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
        oResp.Message = "Password should not have any consecutive character";
        result = false;
      }
      catch (Exception ex)
      {
        oResp.Status = PelroRioPasswordChangeStatus.ExceptionOccurred;
        oResp.Message = "Error in checking consecutive";
        throw;
      }

      return result;
    }

    /// <summary>
    /// Rejects the password if any character's code is exactly one more than the code of the one
    /// before it, such as "ab" or "12" within "x12y". Only ascending runs count, so "ba" and "21"
    /// pass.
    /// </summary>
    private bool Chk_Sequential(string[] I_Pwd, ref ChangeResponse oResp)
    {
      bool result;
      try
      {
        int I;

        int cnt = 0;
        var loopTo = Information.UBound(I_Pwd, 1) - 1;
        for (I = 0; I <= loopTo; I++)
        {
          // A single ascending pair is enough to fail, so cnt is only compared with zero.
          if ((Strings.Asc(I_Pwd[I]) + 1) == Strings.Asc(I_Pwd[I + 1]))
          {
            cnt += 1;
          }
        }

        if (cnt == 0)
        {
          result = true;
          return result;
        }

        oResp.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
        oResp.Message = "Password should not have any sequential character";
        result = false;
      }
      catch (Exception ex)
      {
        oResp.Status = PelroRioPasswordChangeStatus.ExceptionOccurred;
        oResp.Message = "Error in checking sequence";
        throw;
      }

      return result;
    }
  }
}
