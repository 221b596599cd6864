#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional
#pragma warning disable CA1861 // Avoid constant arrays as arguments
#pragma warning disable MA0006 // Use String.Contains(Char) instead of String.Contains(String) with single char

using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace BriviBex.EntityFrameworkCore.Sqlite.Migrations {
    /// <inheritdoc />
    public partial class InitialCreate : Migration {
    }
}
