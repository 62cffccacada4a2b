/*
 * Makes sure a report's embedded code holds a fixed set of Visual Basic helper functions, and that
 * the report references the assembly those helpers call into. A static constructor fills a
 * dictionary. Each key is a case-insensitive regex for one function's declaration, and each value
 * is the full source text to append. Execute tests each pattern against the report's Code and
 * appends only the declarations whose pattern does not match. It then adds the assembly to
 * CodeModules if no entry for it is present. The returned flag tells the caller whether the report
 * was changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.ReportingServices.RdlObjectModel;
using System.Text.RegularExpressions;
using Dorveren.VisualStudio.Addin.Framework;


namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
    public class CustomCodeModifier : ReportAction
    {
        /// <summary>
        /// Full assembly name added to CodeModules. Execute finds an existing reference only by the
        /// name prefix before the first comma, so an entry with another version or key token also
        /// counts as present.
        /// </summary>
        const String DorverenAssemblySpecification = "Dorveren.ReportingServices.LNDataExtension, Version=1.0.0.0, Culture=neutral, PublicKeyToken=f91104422c9d2123";

        /// <summary>
        /// Name returned by GetName; nothing else in the class reads it.
        /// </summary>
        String actionName;

        public CustomCodeModifier(String _actionName)
        {
            actionName = _actionName;
        }

        //Standard code added to the RDL Code tag.
        static Dictionary<string, string> codeDeclarations;

        static CustomCodeModifier()
        {
            codeDeclarations = new Dictionary<string,string>();
            // Each key matches "function", one or more spaces, the helper name, optional spaces
            // and an opening parenthesis. So both "Function tt_getText(" and "function  tt_getText
            // (" count as declared, but a tab between the words does not.
            codeDeclarations.Add(@"function( )+tt_getText( )*\(",
@"
Function tt_getText(field as Field) as String
    return Dorveren.ReportingServices.Utilities.LNUtils.GetTextFieldValue(field.Value, _
        field(""language""), _
        field(""company""), _
        Report.Parameters!ConnectionString.Value)
End Function
");
            codeDeclarations.Add(@"function( )+tt_getLabel( )*\(",
@"
Function tt_getLabel(ByVal code As String, ByVal length As Integer, ByVal height As Integer) As String
    return  Dorveren.ReportingServices.Utilities.LNUtils.GetLabelValue(code, _
        Report.Parameters!LanguageISO.Value, _
        Report.Parameters!ConnectionString.Value, _
        length, _
        height)
End Function
");
            codeDeclarations.Add(@"function( )+tt_getMessage( )*\(",
@"
Function tt_getMessage(ByVal code As String) As String
    return Dorveren.ReportingServices.Utilities.LNUtils.GetMessage(code, _
        Report.Parameters!LanguageISO.Value, _
        Report.Parameters!ConnectionString.Value)
End Function
");
            codeDeclarations.Add(@"function( )+tt_getCurrencyFormat( )*\(",
@"
Function tt_getCurrencyFormat(format as String, currency as String) as String
    return Dorveren.ReportingServices.Utilities.LNUtils.GetCurrencyFormat( _
        format, _
        currency, _
        Report.Parameters!ConnectionString.Value)
End Function
");
            codeDeclarations.Add(@"function( )+tt_getCompanyLogo( )*\(",
@"
Function tt_getCompanyLogo() as String
    return Dorveren.ReportingServices.Utilities.LNUtils.GetCompanyLogo(Report.Parameters!ConnectionString.Value)
End Function
");
            codeDeclarations.Add(@"function( )+tt_getApplicationImage( )*\(",
@"
Function tt_getApplicationImage(ByVal guid as String, ByVal company as Long) as String
return Dorveren.ReportingServices.Utilities.LNUtils.GetApplicationImage(guid, _
	company, _
	Report.Parameters!ConnectionString.Value)
End Function
");
            codeDeclarations.Add(@"function( )+tt_getEnumImage( )*\(",
@"
Function tt_getEnumImage(ByVal domainValue as String, ByVal enumValue as Long) as String
return Dorveren.ReportingServices.Utilities.LNUtils.GetEnumImage(domainValue, _
	enumValue, _
	Report.Parameters!ConnectionString.Value)
End Function
");
            codeDeclarations.Add(@"function( )+tt_getAdditionalFile( )*\(",
@"
Function tt_getAdditionalFile(ByVal packageCode as String, ByVal moduleCode as String, ByVal fileCode as String) as String
return Dorveren.ReportingServices.Utilities.LNUtils.GetAdditionalFile(packageCode, _
	moduleCode, fileCode, _
	Report.Parameters!ConnectionString.Value)
End Function
");
        }

        public bool Execute(Report report)
        {
            bool modified = false;
            // A report without Code is treated as empty text, so every pattern fails and all eight
            // declarations are appended.
            string codeString = report.Code ?? "";
            //****** LOCALIZATION WARNING ******
            //Don't allow a localized spelling to be added to the report's Code element. It should always be the English version.
            foreach (var codeKey in codeDeclarations.Keys)
            {
                // With IgnoreCase, "FUNCTION TT_GETTEXT(" also counts as declared. Since only
                // missing declarations are appended, a second Execute on the same report adds no
                // code.
                var match = Regex.Match(codeString, codeKey,
                    RegexOptions.Multiline | RegexOptions.IgnoreCase);
                if (!match.Success)
                {
                    codeString = codeString + codeDeclarations[codeKey];
                    modified = true;
                }
            }
            // Code is written back only when something was appended.
            if (modified)
            {
                report.Code = codeString;
            }
            
            if (!report.CodeModules.Any(module => module.StartsWith("Dorveren.ReportingServices.LNDataExtension,")))
            {
                report.CodeModules.Add(DorverenAssemblySpecification);
                // The flag is also set here, so the result is true when either the code or the
                // module list changed.
                modified = true;
            }

            return modified;
        }

        public string GetName() { return actionName; }

    }
}
