/*
 * Maps application state values to the translation keys used to localize them, through an
 * extension method on AppState.
 */
using System;
using Drabevex.Contracts.Enums;

namespace Drabevex.L10N.Extensions;

public static class AppStateExtensions
{
	public static TranslationKeysAsEnum ToTranslationKey(this AppState state)
	{
		// Any value without an arm here, such as a new enum member or an undefined integer cast to
		// AppState, throws NotImplementedException, so each new state needs its own case.
		return state switch
		{
			AppState.None => TranslationKeysAsEnum.APPSTATE_NONE,
			AppState.Normal => TranslationKeysAsEnum.APPSTATE_NORMAL,
			AppState.Error => TranslationKeysAsEnum.APPSTATE_ERROR,
			AppState.NotAuthenticated => TranslationKeysAsEnum.APPSTATE_NOTAUTHENTICATED,
			AppState.Synchronizing => TranslationKeysAsEnum.APPSTATE_SYNCHRONIZING,
			AppState.UploadOrDownloadInProgress => TranslationKeysAsEnum.APPSTATE_UPLOADORDOWNLOADINPROGRESS,
			_ => throw new NotImplementedException()
		};
	}
}
