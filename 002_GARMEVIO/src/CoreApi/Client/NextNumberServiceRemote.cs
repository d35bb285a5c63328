/*
 * Implements INextNumberService as a thin request client. Every method gets a contents object from
 * the inherited GetContents and adds each argument under the string nameof gives for its
 * parameter. It then passes its own method name and those contents to the inherited SendRequest or
 * SendRequestAsync. Nothing in this class keeps state between calls apart from the ServiceName set
 * in the constructor, so the methods can be called in any order. Each synchronous method has an
 * Async twin that builds the same contents and sends the same method-name string.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Newtonsoft.Json;

using GARMEVIO.Numbering.Contracts;
using GARMEVIO.Users.Client;
using GARMEVIO.Lists.Contracts;


namespace GARMEVIO.CoreApi.Client
{
    public class NextNumberServiceRemote: ApiClientBase, INextNumberService
    {
        // General structure of the remote clients:
        // 
        // Get the contents of the API call into a dictionary.
        // Append parameters to the content with parameter name as the key and the paramter as the value.
        // Send the request with the contents and return the result.

        public NextNumberServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // This runs only after the ApiClientBase constructor has returned, so that constructor
            // cannot read this name. No method in this class changes the value after this point.
            ServiceName = "NextNumberService";
        }

        #region INextNumberService

        //----------------------------------------------------------------------
        public NextNumberDto GetNextNumber(Principal p, NumberType numberType, NumberSource? requestedNumberSource)
        {
            // The name comes from nameof, so renaming GetNextNumber also changes the string sent
            // with the request.
            var methodName = nameof(GetNextNumber);
            // A contents object is fetched for each call before any argument is appended to it.
            var contents = GetContents();

            // nameof(p) yields the literal "p", so the principal goes under that key; renaming the
            // parameter would change the key as well.
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(numberType), numberType);
            // requestedNumberSource is nullable and is appended even when it is null; no argument
            // is left out here.
            AppendContent(contents, nameof(requestedNumberSource), requestedNumberSource);

            // The reply is requested as a NextNumberDto, and the caller is blocked until
            // SendRequest returns.
            var result = SendRequest<NextNumberDto>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public async Task<NextNumberDto> GetNextNumberAsync(Principal p, NumberType numberType, NumberSource? requestedNumberSource)
        {
            // This uses nameof(GetNextNumber) rather than the Async method's name, so both
            // variants send the string "GetNextNumber".
            var methodName = nameof(GetNextNumber);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(numberType), numberType);
            AppendContent(contents, nameof(requestedNumberSource), requestedNumberSource);

            // The contents match the synchronous variant exactly; only the send is awaited, so
            // control returns to the caller while the request is outstanding.
            var result = await SendRequestAsync<NextNumberDto>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public PreExistingNumberDto LoadPreExistingNumber(Principal p, string number, NumberType numberType)
        {
            // The string sent here is "LoadPreExistingNumber" for both this method and its Async
            // twin.
            var methodName = nameof(LoadPreExistingNumber);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            // number is passed as the raw string, whether null, empty or padded, with no check on
            // this side.
            AppendContent(contents, nameof(number), number);
            AppendContent(contents, nameof(numberType), numberType);

            var result = SendRequest<PreExistingNumberDto>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public async Task<PreExistingNumberDto> LoadPreExistingNumberAsync(Principal p, string number, NumberType numberType)
        {
            // The synchronous method's name is used, so both variants send
            // "LoadPreExistingNumber".
            var methodName = nameof(LoadPreExistingNumber);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(number), number);
            AppendContent(contents, nameof(numberType), numberType);

            var result = await SendRequestAsync<PreExistingNumberDto>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public NumberSource SwitchNumberingSource(Principal p, NumberType numberType, NumberSource newSource, string lastSavedUserNumber)
        {
            var methodName = nameof(SwitchNumberingSource);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(numberType), numberType);
            // newSource is a non-nullable NumberSource, unlike requestedNumberSource in
            // GetNextNumber, so a concrete value is always appended.
            AppendContent(contents, nameof(newSource), newSource);
            // lastSavedUserNumber is the fourth key, "lastSavedUserNumber", and its string is
            // passed unchecked.
            AppendContent(contents, nameof(lastSavedUserNumber), lastSavedUserNumber);

            // The reply is read back as a NumberSource and returned unchanged to the caller.
            var result = SendRequest<NumberSource>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public async Task<NumberSource> SwitchNumberingSourceAsync(Principal p, NumberType numberType, NumberSource newSource, string lastSavedUserNumber)
        {
            // The synchronous method's name is used, so both variants send
            // "SwitchNumberingSource".
            var methodName = nameof(SwitchNumberingSource);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(numberType), numberType);
            AppendContent(contents, nameof(newSource), newSource);
            AppendContent(contents, nameof(lastSavedUserNumber), lastSavedUserNumber);

            var result = await SendRequestAsync<NumberSource>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public void SaveUserNumber(Principal p, NumberType numberType, string number)
        {
            var methodName = nameof(SaveUserNumber);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(numberType), numberType);
            // The keys are "p", "numberType" and "number", in the same order as the parameter
            // list.
            AppendContent(contents, nameof(number), number);

            // No type argument is given, so no result is read back; the method returns once
            // SendRequest returns.
            SendRequest(methodName, contents);
        }

        //----------------------------------------------------------------------
        public async Task SaveUserNumberAsync(Principal p, NumberType numberType, string number)
        {
            var methodName = nameof(SaveUserNumber);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(numberType), numberType);
            AppendContent(contents, nameof(number), number);

            // The send is awaited, so the returned Task completes only after it finishes, and any
            // exception from SendRequestAsync surfaces through that Task.
            await SendRequestAsync(methodName, contents);
        }

        //----------------------------------------------------------------------
        public IEnumerable<DuplicateNumberDto> OtherInstancesOfNumber(Principal p, NumberType numberType, string number)
        {
            var methodName = nameof(OtherInstancesOfNumber);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(numberType), numberType);
            AppendContent(contents, nameof(number), number);

            // The reply is read as IEnumerable<DuplicateNumberDto> and handed back to the caller
            // as it comes.
            var result = SendRequest<IEnumerable<DuplicateNumberDto>>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public async Task<IEnumerable<DuplicateNumberDto>> OtherInstancesOfNumberAsync(Principal p, NumberType numberType, string number)
        {
            // The synchronous method's name is used, so both variants send
            // "OtherInstancesOfNumber".
            var methodName = nameof(OtherInstancesOfNumber);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(numberType), numberType);
            AppendContent(contents, nameof(number), number);

            var result = await SendRequestAsync<IEnumerable<DuplicateNumberDto>>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public void NumberWasSaved(Principal p, NumberType numberType, NumberSource numberSource, string number)
        {
            var methodName = nameof(NumberWasSaved);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(numberType), numberType);
            // numberSource is appended between numberType and number, which is the same order that
            // NumberWasSavedAsync uses.
            AppendContent(contents, nameof(numberSource), numberSource);
            AppendContent(contents, nameof(number), number);

            // Like SaveUserNumber, this sends without reading a typed result.
            SendRequest(methodName, contents);
        }

        //----------------------------------------------------------------------
        public async Task NumberWasSavedAsync(Principal p, NumberType numberType, NumberSource numberSource, string number)
        {
            // The synchronous method's name is used, so both variants send "NumberWasSaved".
            var methodName = nameof(NumberWasSaved);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(numberType), numberType);
            AppendContent(contents, nameof(numberSource), numberSource);
            AppendContent(contents, nameof(number), number);

            await SendRequestAsync(methodName, contents);
        }

        //----------------------------------------------------------------------
        public IEnumerable<NumberHistoryDto> GetNumbersHistory(Principal p, String number)
        {
            var methodName = nameof(GetNumbersHistory);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            // Only "p" and "number" are sent here; this is the one lookup in this class that
            // carries no NumberType.
            AppendContent(contents, nameof(number), number);

            var result = SendRequest<IEnumerable<NumberHistoryDto>>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public async Task<IEnumerable<NumberHistoryDto>> GetNumbersHistoryAsync(Principal p, String number)
        {
            // The synchronous method's name is used, so both variants send "GetNumbersHistory".
            var methodName = nameof(GetNumbersHistory);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(number), number);

            var result = await SendRequestAsync<IEnumerable<NumberHistoryDto>>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public CurrentNumbersDto GetNumbersCurrent(Principal p, NumberType numberType)
        {
            var methodName = nameof(GetNumbersCurrent);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(numberType), numberType);

            // The reply is read as a CurrentNumbersDto for the given number type.
            var result = SendRequest<CurrentNumbersDto>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public async Task<CurrentNumbersDto> GetNumbersCurrentAsync(Principal p, NumberType numberType)
        {
            // The synchronous method's name is used, so both variants send "GetNumbersCurrent".
            var methodName = nameof(GetNumbersCurrent);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(numberType), numberType);

            var result = await SendRequestAsync<CurrentNumbersDto>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public void SetLastNumber(Principal p, NumberType numberType, NumberSource numberSource, string number, bool? allowBlank)
        {
            var methodName = nameof(SetLastNumber);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(numberType), numberType);
            AppendContent(contents, nameof(numberSource), numberSource);
            AppendContent(contents, nameof(number), number);
            // allowBlank is a nullable bool, so it can be true, false or null, and whichever of
            // the three it holds is appended as given.
            AppendContent(contents, nameof(allowBlank), allowBlank);

            SendRequest(methodName, contents);
        }

        //----------------------------------------------------------------------
        public async Task SetLastNumberAsync(Principal p, NumberType numberType, NumberSource numberSource, string number, bool? allowBlank)
        {
            // The synchronous method's name is used, so both variants send "SetLastNumber".
            var methodName = nameof(SetLastNumber);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(numberType), numberType);
            AppendContent(contents, nameof(numberSource), numberSource);
            AppendContent(contents, nameof(number), number);
            AppendContent(contents, nameof(allowBlank), allowBlank);

            await SendRequestAsync(methodName, contents);
        }

        //----------------------------------------------------------------------
        public bool IsAllowUserNumbers(Principal principal)
        {
            var methodName = nameof(IsAllowUserNumbers);
            var contents = GetContents();

            // The parameter here is named principal, so the key sent is "principal" rather than
            // the "p" used by the other methods in this class.
            AppendContent(contents, nameof(principal), principal);

            // The reply is read as a bool.
            var result = SendRequest<bool>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public async Task<bool> IsAllowUserNumbersAsync(Principal principal)
        {
            var methodName = nameof(IsAllowUserNumbers);
            var contents = GetContents();

            // The key is "principal" here too, which matches the synchronous variant.
            AppendContent(contents, nameof(principal), principal);

            var result = await SendRequestAsync<bool>(methodName, contents);
            return result;
        }

        #endregion
    }
}
