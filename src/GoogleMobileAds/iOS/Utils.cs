/*
 * Turns a managed AdRequest into a native iOS request handle through Externs calls. It creates an
 * empty native request, copies in the keywords, test devices and extras, sets birthday, gender and
 * the child-directed tag only when present, stamps a fixed request agent, and returns the pointer
 * for later native calls.
 */
#region Using Directives

using GoogleMobileAds.Api;
using UnityEngine;

using System;

#endregion

namespace GoogleMobileAds.iOS
{
    internal class Utils
    {
        #region iOS Utilities

        public Utils()
        {
        }

        /// <summary>
        /// The returned IntPtr refers to the native object, and the caller holds it from here on.
        /// </summary>
        public static IntPtr BuildAdRequest(AdRequest request)
        {
            IntPtr unityRequest = Externs.GADUCreateRequest();

            foreach (var keyword in request.Keywords)
            {
                Externs.GADUAddKeyword(unityRequest, keyword);
            }

            foreach (var testDevice in request.TestDevices)
            {
                Externs.GADUAddTestDevice(unityRequest, testDevice);
            }

            // Birthday is passed as separate year, month and day integers, and an unset value
            // skips the call.
            if (request.Birthday != null)
            {
                Externs.GADUSetBirthday(unityRequest, request.Birthday.Value.Year,
                                        request.Birthday.Value.Month, request.Birthday.Value.Day);
            }

            if (request.Gender != null)
            {
                // The Gender enum is sent as its integer value, so the native side relies on
                // matching numbering.
                Externs.GADUSetGender(unityRequest, (int)request.Gender.Value);
            }

            if (request.TagForChildDirectedTreatment != null)
            {
                Externs.GADUTagForChildDirectedTreatment(unityRequest,
                                                         request.TagForChildDirectedTreatment.Value);
            }

            foreach (var pair in request.Extras)
            {
                // Extras are sent one key-value pair at a time.
                Externs.GADUSetExtra(unityRequest, pair.Key, pair.Value);
            }

            // Set the request agent.
            Externs.GADUSetRequestAgent(unityRequest, "unity-3.0.3");

            return unityRequest;
        }
        #endregion
    }
}
