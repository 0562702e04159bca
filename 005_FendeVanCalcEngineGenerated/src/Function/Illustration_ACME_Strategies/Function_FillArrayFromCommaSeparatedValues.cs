/*
 * Parses bracketed comma-separated numbers such as "[1.5,,3]" into ResultArray and returns "NA" as
 * its status text. ResultArray is first replaced by NumberOfExpectedElements zeros. Parsing runs
 * only when the text starts with "[", ends with "]" and its second character is not "]". The scan
 * moves one character per pass and peels each value off the front of the remaining text when it
 * reaches a comma or closing bracket. Empty fields, and slots the scan never reaches, stay 0.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies
{
public static class Function_FillArrayFromCommaSeparatedValues 
{
            private static readonly IAsHelper AsHelper
                                                = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

                // Function Input Parameters
                //
    public static string Execute(IllustrationContext illusCtx, string CommaSeparatedArrayText, int NumberOfExpectedElements, ref List<double?>ResultArray)         
    {
//
// DECLARATIONS
//
                string NaString;
                int StringLength;
                string StringSingle;
                string StringLeft;
                string commaPull;
                string rightBracketPull;
                string StringLeftHold;
                string leftBracketPull;
                int StringRight;
                int NumberOfElementsRead;
                int maxLoops;
                int countLoops;
                int endOfString;
                int pullCharacter;
                string StringToConsider;
                string StringBeginning;
                string StringNumber;
                double NpvAsDouble;

        NaString                             =  Convert.ToString("NA");

// The caller's list is replaced rather than filled in place, so the ref parameter comes back as a
// new list of NumberOfExpectedElements zeros before any parsing.
ResultArray = new List<double?>(AsHelper.ToInt(NumberOfExpectedElements));
ResultArray.AddRange(Enumerable.Repeat((double?)new double?(0), AsHelper.ToInt(NumberOfExpectedElements)));
    StringLength                         =  AsHelper.StringLength( CommaSeparatedArrayText );
    if (StringLength > 0)
    {
              StringBeginning                      =  AsHelper.ToText( AsHelper.Left( CommaSeparatedArrayText , 1 ));
              StringSingle                         =  AsHelper.ToText( AsHelper.Right( CommaSeparatedArrayText , 1 ));
              // Drops the opening bracket, and all later steps work on the remainder.
              StringToConsider                     =  AsHelper.RemoveLeft( CommaSeparatedArrayText , 1 );
              commaPull                            =  ",";
              leftBracketPull                      =  "[";
              rightBracketPull                     =  "]";
              StringLeftHold                       =  AsHelper.ToText( AsHelper.Left( StringToConsider , 1 ));
              // Text missing either bracket, or beginning "[]", is not parsed and leaves all
              // zeros.
              if (StringBeginning == leftBracketPull && StringSingle == rightBracketPull && StringLeftHold != rightBracketPull)
              {
                         maxLoops                             =  NumberOfExpectedElements;
                         countLoops                           =  AsHelper.ToInt(50);
                         // The pass cap is 50 passes per expected element, and a pass either
                         // advances the scan by one character or takes a value; if the cap runs
                         // out, later slots stay 0. With zero expected elements the loop never
                         // runs.
                         endOfString                          =  maxLoops *  countLoops;
                         StringRight                          =  AsHelper.ToInt(0);
                         NumberOfElementsRead                 =  AsHelper.ToInt(0);
                         for (int i = 0; i < endOfString; i++)
                         {
                                    pullCharacter                        =  i;
                                    StringBeginning                      =  AsHelper.ToText( AsHelper.Left( StringToConsider , 1 ));
                                    // StringRight is 0 whenever the front character is a
                                    // delimiter, so the removal takes off just that character and
                                    // the empty field is recorded as 0.
                                    if (StringBeginning == commaPull || StringBeginning == rightBracketPull)
                                    {
                                              ResultArray[NumberOfElementsRead] = new double?(0);
                                              NumberOfElementsRead                 =  NumberOfElementsRead + 1;
                                              StringToConsider                     =  AsHelper.RemoveLeft( StringToConsider , StringRight + 1 );
                                              if (StringBeginning == rightBracketPull)
                                              {
                                                        break;

                                              }

                                    }
                                    // The front stays on the first character of the value while
                                    // StringRight walks forward to the next comma or bracket.
                                    if (StringBeginning != commaPull && StringBeginning != rightBracketPull)
                                    {
                                              StringRight                          =  StringRight + 1;
                                              StringLeft                           =  AsHelper.RemoveLeft( StringToConsider , StringRight );
                                              StringLeftHold                       =  AsHelper.ToText( AsHelper.Left( StringLeft , 1 ));
                                              if (StringLeftHold == commaPull || StringLeftHold == rightBracketPull)
                                              {
                                                        // The first StringRight characters are the value's
                                                        // text, and the delimiter after it is removed with
                                                        // it. Example: "1.5,,3]" yields 1.5 and leaves
                                                        // ",3]", which then yields 0 and 3.
                                                        StringNumber                         =  AsHelper.ToText( AsHelper.Left( StringToConsider , StringRight ));
                                                        NpvAsDouble                          = AsHelper.ToDecimal(StringNumber);
                                                        ResultArray[NumberOfElementsRead] = new double?(NpvAsDouble);
                                                        NumberOfElementsRead                 =  NumberOfElementsRead + 1;
                                                        StringToConsider                     =  AsHelper.RemoveLeft( StringToConsider , StringRight + 1 );
                                                        StringRight                          =  AsHelper.ToInt(0);
                                                        if (StringLeftHold == rightBracketPull)
                                                        {
                                                                  break;

                                                        }

                                              }

                                    }
                                    // Each pass stores at most one value, so stopping at the
                                    // expected count keeps every write within ResultArray and
                                    // ignores any further values in the text.
                                    if (NumberOfElementsRead == NumberOfExpectedElements)
                                    {
                                              break;

                                    }

                         }

              }


    }

        // The status text is NA on every path, and the values come back only through ResultArray.
        return NaString;
    }

} // End of Class
} // End of Namespace
