/*
 * Shows an asynchronous text prompt and lets callers read or replace its text.
 */
namespace GARMEVIO.Mobile.Core.Interfaces;

using System.Threading.Tasks;
using Acr.UserDialogs;

public interface IDynamicTextPrompt
{
	Task<PromptResult> PromptAsync(PromptConfig config);
	string GetText();
	void SetText(string text);
}
