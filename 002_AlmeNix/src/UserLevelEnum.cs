namespace AlmeNix
{
    /// <summary>Access level of a user (KORISNICI.RAZINA_PRISTUPA): owners are Admin, everyone else Default.</summary>
    public enum UserLevelEnum
    {
        Default = 0,
        Admin = 10
    }
}
