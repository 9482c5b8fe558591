#!/usr/bin/env bash
# Installs the data CatCommon ships (CatCommon/data) into its source data folder, from which the
# first CatRegistry.Instance of every program copies it into the user's data folder.
# The folder is CommonApplicationData/<ManagersRootDataDirectory>/<CatCommon product name>, which under
# Mono is /usr/share/Rentadex/CatCommon; another folder may be given as the first argument.
# File times are kept, so data the programs have rewritten since (newer files) is not overwritten
# by the start-up copy.
set -euo pipefail
cd "$(dirname "$0")/.."

destination="${1:-/usr/share/Rentadex/CatCommon}"
mkdir -p "$destination"
cp -R --preserve=timestamps CatCommon/data/. "$destination/"
