/*
 * Delegate that takes a direction flag and bytes and returns transformed bytes.
 */
using GooglePlayGames.BasicApi;


namespace GooglePlayGames.BasicApi {
	public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
