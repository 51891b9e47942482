public static class Common_CharacterDB
{
    // 1 to 100 are the first character's ids, 101 to 200 the second's.
    public static int characterID = 1;
}
